// Stand-in for ComponentFactory.Krypton.Toolkit: label, button, check box, combo box, panel and
// split container as thin layers over the plain Windows Forms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public enum SeparatorStyle
    {
        HighProfile
    }

    /// <summary>
    /// Text, extra text and image of a label-like control; every change is shown at once.
    /// </summary>
    public class LabelValues
    {
        private readonly Action _changed;
        private string _text = string.Empty;
        private string _extraText = string.Empty;
        private Image _image;

        public LabelValues(Action changed)
        {
            _changed = changed;
        }

        public string Text
        {
            get { return _text; }
            set { _text = value ?? string.Empty; _changed(); }
        }

        public string ExtraText
        {
            get { return _extraText; }
            set { _extraText = value ?? string.Empty; _changed(); }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; _changed(); }
        }

        /// <summary>
        /// The text with the extra text after it.
        /// </summary>
        internal string DisplayText
        {
            get { return _extraText.Length == 0 ? _text : _text + " " + _extraText; }
        }
    }

    /// <summary>
    /// Images for the checked states of a button; kept only, as plain buttons have no checked
    /// state.
    /// </summary>
    public class ButtonImageStates
    {
        public Image ImageCheckedNormal { get; set; }

        public Image ImageCheckedPressed { get; set; }

        public Image ImageCheckedTracking { get; set; }
    }

    public class ButtonValues : LabelValues
    {
        public ButtonValues(Action changed)
            : base(changed)
        {
            ImageStates = new ButtonImageStates();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ButtonImageStates ImageStates { get; private set; }
    }

    public class KryptonLabel : Label
    {
        public KryptonLabel()
        {
            AutoSize = true;
            Values = new LabelValues(() => { Text = Values.DisplayText; Image = Values.Image; });
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LabelValues Values { get; private set; }
    }

    public class KryptonButton : Button
    {
        public KryptonButton()
        {
            TextImageRelation = TextImageRelation.ImageBeforeText;
            Values = new ButtonValues(() => { Text = Values.DisplayText; Image = Values.Image; });
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ButtonValues Values { get; private set; }
    }

    public class KryptonCheckBox : CheckBox
    {
        public KryptonCheckBox()
        {
            AutoSize = true;
            Values = new LabelValues(() => { Text = Values.DisplayText; Image = Values.Image; });
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LabelValues Values { get; private set; }
    }

    public class KryptonComboBox : ComboBox
    {
    }

    public class KryptonPanel : Panel, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// The panel that takes a split container's content; it fills the plain splitter panel.
    /// </summary>
    public class KryptonSplitterPanel : KryptonPanel
    {
    }

    /// <summary>
    /// A plain split container whose Panel1 and Panel2 are Krypton panels filling the plain
    /// splitter panels, so controls added to them sit in the split halves.
    /// </summary>
    public class KryptonSplitContainer : SplitContainer
    {
        public KryptonSplitContainer()
        {
            Panel1 = new KryptonSplitterPanel { Dock = DockStyle.Fill };
            Panel2 = new KryptonSplitterPanel { Dock = DockStyle.Fill };
            base.Panel1.Controls.Add(Panel1);
            base.Panel2.Controls.Add(Panel2);
        }

        public new KryptonSplitterPanel Panel1 { get; private set; }

        public new KryptonSplitterPanel Panel2 { get; private set; }

        /// <summary>
        /// Kept only; the separator is the plain splitter bar.
        /// </summary>
        public SeparatorStyle SeparatorStyle { get; set; }
    }
}
