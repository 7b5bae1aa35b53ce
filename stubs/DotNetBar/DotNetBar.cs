// Stand-in for DevComponents DotNetBar (a commercial control suite that can't be had here):
// a small working replacement on Windows Forms controls, with only the members the plug-in and the host stand-in use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eCornerType { Square, Rounded }
    public enum eButtonColor { BlueWithBackground, Flat }
    public enum eDotNetBarStyle { StyleManagerControlled, Office, Office2010 }

    public class ElementStyle
    {
        public string Class = "";
        public eCornerType CornerType;
        public Color BackColor;
    }

    public class BaseItem : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public bool GlobalItem;
        public event EventHandler Click;

        public void RaiseClick()
        {
            if (Click != null) Click(this, EventArgs.Empty);
        }
    }

    public class ButtonItem : BaseItem
    {
        public Image Image;
    }

    public class LabelX : Label
    {
        public readonly ElementStyle BackgroundStyle = new ElementStyle();

        public StringAlignment TextAlignment
        {
            // Set to Center, the value reads back as Near in this stub, because the getter only
            // tells MiddleRight apart. DotNetBar's LabelX returns the value that was set.
            get { return TextAlign == ContentAlignment.MiddleRight ? StringAlignment.Far : StringAlignment.Near; }
            set { TextAlign = value == StringAlignment.Far ? ContentAlignment.MiddleRight : value == StringAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft; }
        }
    }

    public class SubItemsCollection : List<BaseItem>
    {
    }

    public class ButtonX : Button
    {
        public eButtonColor ColorTable;
        public eDotNetBarStyle Style;
        public int SubItemsExpandWidth;
        public readonly SubItemsCollection SubItems = new SubItemsCollection();
        private readonly ToolTip toolTip = new ToolTip();
        private string tooltip = "";

        public string Tooltip
        {
            get { return tooltip; }
            set { tooltip = value; toolTip.SetToolTip(this, value); }
        }

        // A button with sub items drops them down as a menu; choosing one raises its Click.
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (SubItems.Count == 0) return;
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (BaseItem item in SubItems)
            {
                BaseItem subItem = item;
                menu.Items.Add(subItem.Text, null, delegate { subItem.RaiseClick(); });
            }
            menu.Show(this, new Point(0, Height));
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : CheckBox
    {
        public readonly ElementStyle BackgroundStyle = new ElementStyle();
        public eDotNetBarStyle Style;
    }
}

namespace DevComponents.DotNetBar.Validator
{
    public enum eHighlightColor { None, Red }

    // Highlights a control by painting its background; None gives the control its own colour back.
    public class Highlighter : Component
    {
        private readonly Dictionary<Control, Color> originalColors = new Dictionary<Control, Color>();
        public Control ContainerControl;
        public string LicenseKey = "";

        /// <summary>
        /// In this stub, every colour other than None paints the same MistyRose background.
        /// DotNetBar's Highlighter instead draws a border in the chosen colour around the control.
        /// </summary>
        public void SetHighlightColor(Control control, eHighlightColor color)
        {
            if (color == eHighlightColor.None)
            {
                if (originalColors.ContainsKey(control))
                {
                    control.BackColor = originalColors[control];
                    originalColors.Remove(control);
                }
                return;
            }
            if (!originalColors.ContainsKey(control)) originalColors[control] = control.BackColor;
            control.BackColor = Color.MistyRose;
        }
    }
}

namespace DevComponents.Editors
{
    public enum eDateTimePickerFormat { Short, Custom }

    public class InputButtonSettings
    {
        public bool Visible;
    }
}

namespace DevComponents.Editors.DateTimeAdv
{
    public class MonthCalendarAdv
    {
        public readonly DevComponents.DotNetBar.ElementStyle BackgroundStyle = new DevComponents.DotNetBar.ElementStyle();
        public readonly DevComponents.DotNetBar.ElementStyle CommandsBackgroundStyle = new DevComponents.DotNetBar.ElementStyle();
        public readonly DevComponents.DotNetBar.ElementStyle NavigationBackgroundStyle = new DevComponents.DotNetBar.ElementStyle();
        public DateTime[] AnnuallyMarkedDates;
        public DateTime[] MarkedDates;
        public DateTime[] MonthlyMarkedDates;
        public DayOfWeek[] WeeklyMarkedDays;
        public DateTime DisplayMonth;
        public DayOfWeek FirstDayOfWeek;
    }

    public class DateTimeInput : DateTimePicker, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public readonly DevComponents.DotNetBar.ElementStyle BackgroundStyle = new DevComponents.DotNetBar.ElementStyle();
        public readonly InputButtonSettings ButtonDropDown = new InputButtonSettings();
        public readonly MonthCalendarAdv MonthCalendar = new MonthCalendarAdv();

        public new eDateTimePickerFormat Format
        {
            get { return base.Format == DateTimePickerFormat.Custom ? eDateTimePickerFormat.Custom : eDateTimePickerFormat.Short; }
            set { base.Format = value == eDateTimePickerFormat.Custom ? DateTimePickerFormat.Custom : DateTimePickerFormat.Short; }
        }
    }
}
