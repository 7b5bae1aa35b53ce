// Stand-in for the host program's MercatorUi and MercatorController (the Mercator point of sale, which can't be had here):
// only the members the plug-in calls. The tunnel answers from a table that the host's configuration gives.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MercatorApi;

namespace MercatorUi
{
    public static class Globals
    {
        public static ApiLangues Langue = ApiLangues.Francais;
        public static bool DateMDY;
        public static string MercatorOptions = "";
        public static Tunnel TunnelObject;
    }

    public static class Dialogs
    {
        public static void Stop(string message)
        {
            Console.WriteLine("STOP: " + message);
        }
    }

    // The bridge to the host's point of sale.
    public class Tunnel
    {
        public readonly Dictionary<string, string> Answers = new Dictionary<string, string>();
        public readonly List<string> Commands = new List<string>();
        public DataTable SaleLines = new DataTable();

        // Answers from the host's configuration: each appSettings key "tunnel:EXPRESSION" gives the answer to EXPRESSION.
        public Tunnel()
        {
            System.Collections.Specialized.NameValueCollection settings = MercatorApi.HostConfiguration.Settings;
            foreach (string key in settings.AllKeys)
            {
                if (key.StartsWith("tunnel:")) Answers[key.Substring(7)] = settings[key];
            }
        }

        public void DoCmd(string command)
        {
            Commands.Add(command);
            Console.WriteLine("DOCMD: " + command);
        }

        public bool EvalBool(string expression)
        {
            string answer = EvalString(expression).Trim().ToLowerInvariant();
            return answer == "true" || answer == ".t." || answer == "1";
        }

        public string EvalString(string expression)
        {
            string answer;
            return Answers.TryGetValue(expression, out answer) ? answer : "";
        }

        // "…?F1,F2,…": the current sale lines with exactly the requested columns, as text.
        public DataTable DataTableFromXml(string request)
        {
            DataTable dt = new DataTable();
            string[] fields = request.Substring(request.IndexOf('?') + 1).Split(',');
            foreach (string field in fields) dt.Columns.Add(field, typeof(string));
            foreach (DataRow line in SaleLines.Rows)
            {
                DataRow row = dt.NewRow();
                foreach (string field in fields)
                {
                    row[field] = SaleLines.Columns.Contains(field) ? line[field].ToString() : "";
                }
                dt.Rows.Add(row);
            }
            return dt;
        }
    }

    public static class PublicTools
    {
        // Sets the text of each Mercator control under the given one to its English (TextE) or Dutch (TextN) text.
        public static void set_langue(ApiLangues langue, Control control)
        {
            if (langue == ApiLangues.English || langue == ApiLangues.Neerlandais)
            {
                Translate(langue, control);
            }
        }

        static void Translate(ApiLangues langue, Control control)
        {
            SetText(langue, control);
            DevComponents.DotNetBar.ButtonX button = control as DevComponents.DotNetBar.ButtonX;
            if (button != null)
            {
                foreach (DevComponents.DotNetBar.BaseItem item in button.SubItems) SetText(langue, item);
            }
            foreach (Control child in control.Controls) Translate(langue, child);
        }

        static void SetText(ApiLangues langue, object o)
        {
            IMercatorText m = o as IMercatorText;
            if (m == null) return;
            string text = langue == ApiLangues.English ? m.TextE : m.TextN;
            if (!string.IsNullOrEmpty(text)) m.Text = text;
        }
    }

    public interface IMercatorText
    {
        string Text { get; set; }
        string TextE { get; set; }
        string TextN { get; set; }
    }
}

namespace MercatorUi._BaseClasses
{
    // The host's forms see their keys first (KeyPreview), as the plug-in's forms expect.
    public class BaseForm : Form
    {
        public BaseForm()
        {
            KeyPreview = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            PublicTools.set_langue(Globals.Langue, this);
            base.OnLoad(e);
        }
    }

    public class MercatorLabelX : DevComponents.DotNetBar.LabelX, IMercatorText
    {
        public string Text0 { get; set; }
        public string TextE { get; set; }
        public string TextN { get; set; }
    }

    public class MercatorComboItem
    {
        public MercatorComboItem(string description, string id)
        {
            Description = description;
            Id = id;
        }

        public string Description { get; set; }
        public string Id { get; set; }
    }

    public class MercatorDateTimeInput : DevComponents.Editors.DateTimeAdv.DateTimeInput
    {
    }

    public class MercatorDataGridView : DataGridView
    {
    }
}

namespace MercatorUi.BoutonsPro
{
    public class ButtonXPro : DevComponents.DotNetBar.ButtonX, IMercatorText
    {
        public delegate void ClickInButtonHandler(object sender, EventArgs e);
        public event ClickInButtonHandler ClickInButton;
        public string TextE { get; set; }
        public string TextN { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (ClickInButton != null) ClickInButton(this, e);
        }
    }

    public class ButtonItemPro : DevComponents.DotNetBar.ButtonItem, IMercatorText
    {
        public delegate void ExecuteHandler(object sender, EventArgs e);
        public event ExecuteHandler Execute;
        public System.Drawing.Image Image32;
        public string TextE { get; set; }
        public string TextN { get; set; }

        public ButtonItemPro()
        {
            Click += delegate(object sender, EventArgs e) { if (Execute != null) Execute(this, e); };
        }
    }

    public class BleuPro : Panel
    {
        public string PrefUserName;
    }
}

namespace MercatorUi.ButtonsForVfp
{
    public class MercatorButtonX : DevComponents.DotNetBar.ButtonX, IMercatorText
    {
        public string Text0 { get; set; }
        public string TextE { get; set; }
        public string TextN { get; set; }
    }
}

namespace MercatorController
{
    public static class yProcedures
    {
        public static void yNotifyAlertInfo(string code, string message, int seconds)
        {
            Console.WriteLine("NOTIFY " + code + ": " + message);
        }
    }
}
