/*
 * A DataGridView column whose cells are DataGridViewHTMLCell objects: the constructor passes a new
 * one as the template, and the CellTemplate setter rejects any other cell type, so rows cloned
 * from the template keep that type.
 */
namespace StandardPeckerWordAddIn.DataGridViewColumns
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// DataGridView Column which hosts DataGridViewHTMLCell cell
    /// </summary>
    public class DataGridViewHTMLColumn : DataGridViewColumn
    {
        #region Fields
        /// <summary>
        /// Stays null until InitializeComponent creates a Container; Dispose checks for null before
        /// releasing it.
        /// </summary>
        private IContainer components = null;
        #endregion

        /// <summary>
        /// Initialise DataGridViewHTMLColumn
        /// </summary>
        public DataGridViewHTMLColumn()
            : base(new DataGridViewHTMLCell())
        {
        }

        /// <summary>
        /// Cell Template
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is a DataGridViewHTMLCell.
                if (!(value is DataGridViewHTMLCell))
                {
                    // A null value also fails the is test, so clearing the template throws too.
                    throw new InvalidCastException("Must be a DataGridViewHTMLCell");
                }
                base.CellTemplate = value;
            }
        }

        #region Overrides
        /// <inherit/>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs whether disposing is true or false, after this column's own container is
            // released.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }
        #endregion
    }
}
