using System;
using System.Windows.Forms;

namespace CityGMLController
{
    /// <summary>
    /// Dialog for the import options and the import progress of the Citygml controller.
    /// </summary>
    public partial class CityGMLDialog : Form
    {
        //! the controller that created the dialog and receives its values.
        private CityGMLController m_controller;
        //! the last error reported through the controller.
        private string m_strLastErrorMessage = string.Empty;
        //! the sub-group filters as getGroups compares them, in the order of the filter list.
        private static readonly string[] m_strFilters = { "Color", "Name", "Object Type" };

        /// <summary>
        /// Delegate for localization, handed over by the controller before the dialog opens.
        /// </summary>
        public getTranslationDelegate getTranslationCb;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controller">the controller that the dialog calls back</param>
        public CityGMLDialog(CityGMLController controller)
        {
            InitializeComponent();
            m_controller = controller;
            comboBoxFilter.SelectedIndex = 0;
        }

        /// <summary>
        /// Sets the last error message, shown in the status line.
        /// </summary>
        public string LastErrorMessage
        {
            get { return m_strLastErrorMessage; }
            set
            {
                m_strLastErrorMessage = value;
                labelStatus.Text = value;
            }
        }

        //! errors are shown in the dialog while it is open.
        public bool SupportsErrorHandling
        {
            get { return Visible; }
        }

        //! the cut mode, offered in DWG VM mode only.
        public bool SupportsCutMode
        {
            get { return checkBoxCutMode.Enabled && checkBoxCutMode.Checked; }
        }

        /// <summary>
        ////! fills the dialog with the import options of the host.
        /// </summary>
        /// <param name="strFilter">Legacy parameter.</param>
        /// <param name="bCreateSubGroup">identify need creating the sub groups</param>
        /// <param name="bImportInfo">identify need importing object information</param>
        /// <param name="strPxyz">position parameter string for inserted dwg</param>
        /// <param name="strRxyz">rotation parameter string for inserted dwg</param>
        /// <param name="strSxyz">scale parameter string for inserted dwg</param>
        /// <param name="strFilePath">Legacy parameter</param>
        /// <param name="strGroupName">Legacy parameter</param>
        /// <param name="mode">Import mode(0-RCDB, 1-DWG VM)</param>
        public void setVMParam(string strFilter, bool bCreateSubGroup, bool bImportInfo, string strPxyz, string strRxyz, string strSxyz, string strFilePath, string strGroupName, int mode)
        {
            checkBoxSubGroups.Checked = bCreateSubGroup;
            checkBoxInfo.Checked = bImportInfo;
            textBoxPosition.Text = strPxyz;
            textBoxRotation.Text = strRxyz;
            textBoxScale.Text = strSxyz;
            checkBoxCutMode.Enabled = (mode == 1);
        }

        /// <summary>
        ////! shows a reader event: 1 starts a run with the total count, 2 sets the current count,
        ////! 3 ends a step with the processed count (0 carries text only).
        /// </summary>
        public void OnReaderEventMessage(int mode, int value, string message)
        {
            if (mode == 1)
            {
                progressBar.Maximum = value;
                progressBar.Value = 0;
            }
            else if (mode == 2 || (mode == 3 && value > 0))
            {
                progressBar.Value = Math.Min(value, progressBar.Maximum);
            }
            labelStatus.Text = message;
            textBoxLog.Text = m_controller.m_inforLog;
            Update();
        }

        private string translate(string strText)
        {
            return getTranslationCb != null ? getTranslationCb(strText) : strText;
        }

        //! puts each English text of the control and its children through the translation.
        private void translateTexts(Control control)
        {
            if (!(control is TextBoxBase) && !(control is ComboBox))
            {
                if (control.Tag == null)
                {
                    control.Tag = control.Text;
                }
                control.Text = translate((string)control.Tag);
            }
            foreach (Control child in control.Controls)
            {
                translateTexts(child);
            }
        }

        private void CityGMLDialog_Load(object sender, EventArgs e)
        {
            if (getTranslationCb != null)
            {
                translateTexts(this);
                int nSelected = comboBoxFilter.SelectedIndex;
                comboBoxFilter.Items.Clear();
                foreach (string strFilter in m_strFilters)
                {
                    comboBoxFilter.Items.Add(translate(strFilter));
                }
                comboBoxFilter.SelectedIndex = nSelected;
            }
            textBoxLog.Text = m_controller.m_inforLog;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string str = textBoxPosition.Text + "|" + textBoxScale.Text + "|" + textBoxRotation.Text
                + "|" + (checkBoxUnitScale.Checked ? "1" : "0")
                + "|" + (checkBoxSubGroups.Checked ? "1" : "0")
                + "|" + (checkBoxInfo.Checked ? "1" : "0")
                + "|" + m_strFilters[comboBoxFilter.SelectedIndex];
            switch (m_controller.settransformParams(str))
            {
                case 1:
                    DialogResult = DialogResult.OK;
                    break;
                case -1:
                    m_controller.ReportError(translate("The position is not a number."), Text);
                    break;
                case -2:
                    m_controller.ReportError(translate("The scale is not a number."), Text);
                    break;
                case -3:
                    m_controller.ReportError(translate("The rotation is not a number."), Text);
                    break;
                default:
                    m_controller.ReportError(translate("The import options are not valid."), Text);
                    break;
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            m_controller.showHelp();
        }
    }
}
