/*
 * Walks a form and every control under it, depth first. It sets the back colour of each control
 * whose Tag is a string exactly matching a key of BackColors; other controls keep their colour,
 * and their children are still visited.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace calravia.BTTemplate
{
    /// <summary>The house look: each form and control whose Tag names a theme element gets that element's colours.</summary>
    public class BTThemeParser
    {
        private static readonly Dictionary<string, Color> BackColors = new Dictionary<string, Color>
        {
            { "standardForm/mainOffice2007Form", Color.WhiteSmoke },
            { "standardForm/main", Color.WhiteSmoke },
            { "standardForm/tableLayoutPanel", Color.WhiteSmoke },
            { "standardForm/panelInfo", Color.White },
            { "standardForm/splitter", Color.LightSteelBlue },
            { "panelGradient", Color.FromArgb(195, 218, 249) },
            { "standardForm/uiCommandBar", Color.Gainsboro },
            { "standardForm/uiRebar", Color.Gainsboro },
            { "standardForm/uiStatusBar", Color.Gainsboro }
        };

        public void ApplyTheme(Form form)
        {
            Apply(form);
        }

        private static void Apply(Control c)
        {
            Color back;
            // Only controls present when ApplyTheme runs are reached, which is why LocalizerForm
            // calls it last in its constructor.
            if (c.Tag is string && BackColors.TryGetValue((string)c.Tag, out back))
                c.BackColor = back;
            foreach (Control child in c.Controls)
                Apply(child);
        }
    }
}
