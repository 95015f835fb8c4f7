using System;
using System.Windows.Forms;

namespace TelreDor
{
    /// <summary>
    /// The main window.
    /// </summary>
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            LangHelper langHelper = Program.langHelper;
            for (int i = 0; i < langHelper.SupportLangList.GetLength(0); i++)
            {
                comboBoxLanguage.Items.Add(langHelper.SupportLangList[i, 0]);
                if (langHelper.SupportLangList[i, 1] == langHelper.current_ini_lang)
                {
                    comboBoxLanguage.SelectedIndex = i;
                }
            }
            comboBoxLanguage.SelectedIndexChanged += new EventHandler(comboBoxLanguage_SelectedIndexChanged);
        }

        private void comboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            Program.langHelper.LanguageSetting(Program.langHelper.SupportLangList[comboBoxLanguage.SelectedIndex, 1]);
        }
    }
}
