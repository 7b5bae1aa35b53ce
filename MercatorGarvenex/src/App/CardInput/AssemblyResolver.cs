/*
 * Loads assemblies that are embedded as manifest resources whenever the runtime cannot find them
 * itself. Initialize decodes a packed table of name pairs into resourceNames and hooks
 * AppDomain.AssemblyResolve. ResolveAssembly then maps each requested name to a resource, reads
 * that resource through PayloadReader, loads it and caches the Assembly in loadedAssemblies.
 * Initialize must run before the first reference the runtime cannot resolve, or the handler is
 * never attached.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace App.CardInput
{
	internal class AssemblyResolver
	{
		/// <summary>
		/// Cache keyed by resource name, so each embedded assembly is loaded at most once.
		/// </summary>
		private static readonly Hashtable loadedAssemblies = new Hashtable();
		private static readonly Hashtable resourceNames = new Hashtable();
		internal static void Initialize()
		{
			// Each char is stored bitwise-complemented, and the loop below restores it.
			string packed = "ﾹﾖﾛﾚﾓﾌﾆﾌﾼﾞﾍﾛﾭﾚﾞﾛﾚﾍￓ\uFFDFﾩﾚﾍﾌﾖﾐﾑￂￎ\uFFD1ￏ\uFFD1ￏ\uFFD1ￏￓ\uFFDFﾼﾊﾓﾋﾊﾍﾚￂﾑﾚﾊﾋﾍﾞﾓￓ\uFFDFﾯﾊﾝﾓﾖﾜﾴﾚﾆﾫﾐﾔﾚﾑￂ\uFFC8ￊ\uFFC9ﾚￌﾚﾛￇￇￍￌﾚￍￌﾞￍￜￜﾲￌￌﾕﾾﾊﾷﾪﾱﾐﾐￏￌﾅￍﾬﾗﾹﾩﾾﾕﾈￂￂￜￜ";
			char[] chars = packed.ToCharArray();
			for (int i = 0; i < chars.Length; i++)
			{
				chars[i] = (char)~chars[i];
			}
			packed = new string(chars);
			// The decoded text alternates a key and a resource name, split on a separator read
			// from ResourceStringTable. Even index j holds the key and j+1 holds its resource.
			string[] names = packed.Split(new string[]
			{
				ResourceStringTable.ReadPackedString(16079)
			}, StringSplitOptions.RemoveEmptyEntries);
			if (names != null && names.Length >= 0)
			{
				for (int j = 0; j < names.Length; j += 2)
				{
					AssemblyResolver.resourceNames[names[j]] = names[j + 1];
				}
			}
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolver.ResolveAssembly);
		}
		/// <summary>
		/// Synchronized locks on the type, so two threads resolving at the same time cannot both
		/// load the same payload.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
		{
			Assembly assembly = null;
			string name = args.Name;
			string resourceName = string.Empty;
			foreach (string key in AssemblyResolver.resourceNames.Keys)
			{
				// A prefix match lets the requested name hit a longer stored key. The first
				// matching key wins, in Hashtable enumeration order.
				if (key.StartsWith(name))
				{
					assembly = AssemblyResolver.loadedAssemblies[AssemblyResolver.resourceNames[key]] as Assembly;
					if (assembly != null)
					{
						return assembly;
					}
					resourceName = AssemblyResolver.resourceNames[key] as string;
					break;
				}
			}
			// With no matching key this handler returns null, which leaves the failed load to any
			// other handlers.
			if (resourceName.Length == 0)
			{
				return null;
			}
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			string[] manifestResourceNames = executingAssembly.GetManifestResourceNames();
			for (int i = 0; i < manifestResourceNames.Length; i++)
			{
				string manifestResourceName = manifestResourceNames[i];
				if (manifestResourceName == resourceName)
				{
					Stream manifestResourceStream = executingAssembly.GetManifestResourceStream(manifestResourceName);
					byte[] payload = PayloadReader.ReadPayload(manifestResourceStream);
					assembly = Assembly.Load(payload);
					AssemblyResolver.loadedAssemblies[resourceName] = assembly;
					return assembly;
				}
			}
			return null;
		}
	}
}
