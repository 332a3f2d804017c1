// Stand-in for ComponentFactory.Krypton.Toolkit: the manager component and the one fixed palette
// that list items read their background colors from.
using System.ComponentModel;
using System.Drawing;

namespace ComponentFactory.Krypton.Toolkit
{
    public enum PaletteBackStyle
    {
        PanelClient,
        ButtonCustom1
    }

    public enum PaletteState
    {
        Normal,
        Tracking,
        Pressed
    }

    /// <summary>
    /// Gives the two gradient colors of a background style in a state.
    /// </summary>
    public interface IPalette
    {
        Color GetBackColor1(PaletteBackStyle style, PaletteState state);

        Color GetBackColor2(PaletteBackStyle style, PaletteState state);
    }

    /// <summary>
    /// Holds the global palette. There is one fixed palette, so the component has nothing to set.
    /// </summary>
    public class KryptonManager : Component
    {
        private static readonly IPalette _palette = new BluePalette();

        public KryptonManager()
        {
        }

        public KryptonManager(IContainer container)
        {
            container.Add(this);
        }

        public static IPalette CurrentGlobalPalette
        {
            get { return _palette; }
        }

        /// <summary>
        /// Light blue surfaces; hot (tracking or pressed) surfaces are light orange.
        /// </summary>
        private class BluePalette : IPalette
        {
            public Color GetBackColor1(PaletteBackStyle style, PaletteState state)
            {
                if (state != PaletteState.Normal)
                    return Color.FromArgb(255, 236, 180);

                return style == PaletteBackStyle.PanelClient ? Color.White : Color.FromArgb(221, 232, 245);
            }

            public Color GetBackColor2(PaletteBackStyle style, PaletteState state)
            {
                if (state != PaletteState.Normal)
                    return Color.FromArgb(255, 208, 120);

                return style == PaletteBackStyle.PanelClient ? Color.FromArgb(233, 241, 251) : Color.FromArgb(199, 216, 237);
            }
        }
    }
}
