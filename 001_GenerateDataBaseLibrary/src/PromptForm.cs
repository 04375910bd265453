namespace GenerateDataBaseLibrary
{
    using System.Windows.Forms;

    /// <summary>
    /// Dialog asking for the SQL Server user name and password
    /// </summary>
    public partial class PromptForm : Form
    {
        /// <summary>
        /// Initializing an instance of [PromptForm] class
        /// </summary>
        public PromptForm()
        {
            InitializeComponent();
        }
    }
}
