/*
 * A multi-select role picker: it hosts a role search control, shows each role's Name and returns
 * its Id, and can start with a set of already selected roles.
 */
using System.Windows.Forms;
using JALNENIA.DMN;

namespace JALNENIA.Forms
{
    public partial class FormMSelRoles : FormSelectMulti
    {
        public FormMSelRoles()
        {
            InitializeComponent();
            DisplayMember = "Name";
            ValueMember = "Id";
            ucFindRoles1.BTNExcelVisible = false;
            // Results found by the search control are passed on to the base form's
            // DoOnFoundChanged handler.
            ucFindRoles1.OnFoundChanged += new FoundChangedHandler(DoOnFoundChanged);
            this.UCFind = this.ucFindRoles1;
        }

        public FormMSelRoles(string currentSelected):this()
        {
            // Set after the chained constructor has run, so the search control is already wired
            // up.
            currentSelectList = currentSelected;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
