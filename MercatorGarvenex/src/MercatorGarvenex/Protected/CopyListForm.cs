/*
 * A form filled entirely by one list view in List mode, opened at the centre of the screen.
 */
using System.Windows.Forms;
using MercatorApi;

namespace MercatorGarvenex.Protected
{
    internal class CopyListForm : MercatorUi._BaseClasses.BaseForm
    {
        /// <summary>
        /// Internal so that callers can fill and read the items directly.
        /// </summary>
        internal ListView ItemList;

        public CopyListForm(ApiLangues langue)
        {
            ItemList = new ListView();
            ItemList.Dock = DockStyle.Fill;
            ItemList.View = View.List;
            Controls.Add(ItemList);
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
