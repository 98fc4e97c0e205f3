using System;
using System.Drawing;
using System.Windows.Forms;
using ValroTro.Aom.Events;

namespace ValroTro.Aom.UI.QuickUI
{
    /// <summary>
    /// Tool window showing the XML of the Aom object a quick editor node stands for. While
    /// initialized it follows the object and shows its XML again after every change.
    /// </summary>
    public class QuickXmlForm : Form
    {
        private readonly TextBox m_xmlText = new TextBox();
        private AomObjectBase m_shown;

        public QuickXmlForm()
        {
            Text = "Xml";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            Size = new Size(480, 360);

            m_xmlText.Multiline = true;
            m_xmlText.ReadOnly = true;
            m_xmlText.ScrollBars = ScrollBars.Both;
            m_xmlText.WordWrap = false;
            m_xmlText.Font = new Font(FontFamily.GenericMonospace, 9f);
            m_xmlText.Dock = DockStyle.Fill;
            Controls.Add(m_xmlText);
        }

        /// <summary>
        /// Shows the given object's XML; anything that is not an Aom object shows as text.
        /// </summary>
        public void Initialize(object tag)
        {
            Uninitialize();

            m_shown = tag as AomObjectBase;
            if (m_shown != null)
            {
                m_shown.AfterChanged += OnShownChanged;
            }
            ShowXml(tag);
        }

        public void Uninitialize()
        {
            if (m_shown != null)
            {
                m_shown.AfterChanged -= OnShownChanged;
                m_shown = null;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Uninitialize();
            base.OnFormClosed(e);
        }

        private void OnShownChanged(AomObjectBase source, AfterChangeEventArgs afterArgs)
        {
            ShowXml(m_shown);
        }

        private void ShowXml(object tag)
        {
            var obj = tag as AomObjectBase;
            m_xmlText.Text = obj != null ? obj.Xml : Convert.ToString(tag);
        }
    }
}
