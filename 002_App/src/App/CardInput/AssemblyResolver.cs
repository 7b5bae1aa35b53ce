using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace App.CardInput
{
	internal class AssemblyResolver
	{
		private static readonly Hashtable loadedAssemblies = new Hashtable();
		private static readonly Hashtable resourceNames = new Hashtable();
		internal static void Initialize()
		{
			string text = "ﾹﾖﾛﾚﾓﾌﾆﾌﾼﾞﾍﾛﾭﾚﾞﾛﾚﾍￓ\uFFDFﾩﾚﾍﾌﾖﾐﾑￂￎ\uFFD1ￏ\uFFD1ￏ\uFFD1ￏￓ\uFFDFﾼﾊﾓﾋﾊﾍﾚￂﾑﾚﾊﾋﾍﾞﾓￓ\uFFDFﾯﾊﾝﾓﾖﾜﾴﾚﾆﾫﾐﾔﾚﾑￂ\uFFC8ￊ\uFFC9ﾚￌﾚﾛￇￇￍￌﾚￍￌﾞￍￜￜﾲￌￌﾕﾾﾊﾷﾪﾱﾐﾐￏￌﾅￍﾬﾗﾹﾩﾾﾕﾈￂￂￜￜ";
			char[] array = text.ToCharArray();
			for (int i = 0; i < array.Length; i++)
			{
				array[i] = (char)~array[i];
			}
			text = new string(array);
			string[] array2 = text.Split(new string[]
			{
				ResourceStringTable.ReadPackedString(16079)
			}, StringSplitOptions.RemoveEmptyEntries);
			if (array2 != null && array2.Length >= 0)
			{
				for (int j = 0; j < array2.Length; j += 2)
				{
					AssemblyResolver.resourceNames[array2[j]] = array2[j + 1];
				}
			}
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolver.ResolveAssembly);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
		{
			Assembly assembly = null;
			string name = args.Name;
			string text = string.Empty;
			foreach (string text2 in AssemblyResolver.resourceNames.Keys)
			{
				if (text2.StartsWith(name))
				{
					assembly = AssemblyResolver.loadedAssemblies[AssemblyResolver.resourceNames[text2]] as Assembly;
					if (assembly != null)
					{
						return assembly;
					}
					text = AssemblyResolver.resourceNames[text2] as string;
					break;
				}
			}
			if (text.Length == 0)
			{
				return null;
			}
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			string[] manifestResourceNames = executingAssembly.GetManifestResourceNames();
			for (int i = 0; i < manifestResourceNames.Length; i++)
			{
				string text3 = manifestResourceNames[i];
				if (text3 == text)
				{
					Stream manifestResourceStream = executingAssembly.GetManifestResourceStream(text3);
					byte[] array = PayloadReader.ReadPayload(manifestResourceStream);
					assembly = Assembly.Load(array);
					AssemblyResolver.loadedAssemblies[text] = assembly;
					return assembly;
				}
			}
			return null;
		}
	}
}
