namespace GenerateDataBaseLibrary
{
    using System.Windows.Forms;

    /// <summary>
    /// File storage credential storage
    /// </summary>
    public partial class FileStorageForm : Form
    {
        /// <summary>
        /// Initializing an instance of [FileStorageForm} class
        /// </summary>
        public FileStorageForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The location of the txtFileStorage element
        /// </summary>
        public string FileStorage
        {
            // Reads and writes the text box directly, so a value set here shows in the box and a
            // path typed by the user is returned as typed.
            get { return this.txtFileStorage.Text;}
            set { this.txtFileStorage.Text = value; }
        }
    }
}
