using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using MercatorApi;
using MercatorUi;
using Xunit;

namespace MercatorGarvenex.Tests
{
    // The service stand-in, started once on a free loopback port; both proxies' URL settings point at it.
    public sealed class ServiceFixture : IDisposable
    {
        readonly Process server;
        public readonly string Url;

        public ServiceFixture()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/GarvenexServer/bin/Debug/net48/GarvenexServer.exe"));
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + port);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            server = Process.Start(start);
            server.StandardOutput.ReadLine();
            Url = "http://127.0.0.1:" + port + "/fsSeam2-fsSeam2/";
            Properties.Settings.Default["MercatorGarvenex_com_garvenex_access_FSCashRegisterServicesMercator"] = Url + "access";
            Properties.Settings.Default["MercatorGarvenex_com_garvenex_test_FSCashRegisterServicesMercator"] = Url + "test";
        }

        public void Dispose()
        {
            server.Kill();
        }
    }

    [CollectionDefinition("service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }

    // The host's part: the register of the service stand-in's data, and what the host shows on its console.
    static class Host
    {
        public const string Cid = "CR001", User = "caisse01", Password = "Kassa2024", Secret = "stub-secret-CR001";

        public static ClassGarvenex Connected(ApiLangues langue = ApiLangues.Francais)
        {
            Globals.Langue = langue;
            Globals.TunnelObject = null;
            ClassGarvenex garvenex = new ClassGarvenex(Cid, User, Password, Secret, true);
            Assert.True(garvenex.Connect());
            return garvenex;
        }

        // Runs the call with the given answers on standard input and returns what it printed.
        public static string Console(Action call, string input = "")
        {
            TextWriter output = System.Console.Out;
            StringWriter captured = new StringWriter();
            System.Console.SetOut(captured);
            System.Console.SetIn(new StringReader(input));
            try
            {
                call();
            }
            finally
            {
                System.Console.SetOut(output);
            }
            return captured.ToString();
        }

        // Presses a button of a form or panel, as the designer wires it (most are private fields).
        public static void Press(object owner, string button)
        {
            ((Button)owner.GetType().GetField(button, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner)).PerformClick();
        }

        // Acts on the first form of type T once it is shown (modal dialogs included).
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is T && form.Visible)
                    {
                        timer.Stop();
                        timer.Dispose();
                        act((T)form);
                        return;
                    }
                }
            };
            timer.Start();
        }
    }
}
