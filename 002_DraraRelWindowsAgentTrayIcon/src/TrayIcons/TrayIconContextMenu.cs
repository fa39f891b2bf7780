/*
 * Builds a WinForms menu item with text and tooltip, wiring the click handler only when one is
 * given, so a null handler yields an inert item.
 */
using System;
using System.Windows.Forms;

namespace DraraRel.WindowsAgent.TrayIcon.TrayIcons
{
    public class TrayIconContextMenu : ITrayIconContextMenu
    {
        public ToolStripMenuItem ToolStripMenuItemWithHandler(string text, string toolTipText,
            EventHandler clickHandler = null)
        {
            var item = new ToolStripMenuItem(text);

            if (clickHandler != null) item.Click += clickHandler;

            item.ToolTipText = toolTipText;

            return item;
        }
    }
}
