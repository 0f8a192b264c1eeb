/*
 * Defines a grid lookup editor registered with the DevExpress editor registry, its repository
 * settings, a popup form, and a grid view that shows the auto filter row. The repository item
 * carries a popup name, which Assign copies. The control can override that name with its own
 * field, and CreatePopupForm passes whichever one applies to the popup form, whose extra button
 * reads it on click. When the value changes or the editor is validated, the currency manager for
 * the lookup data source is moved to the row of the selected key.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Popup;

namespace sybevan.BaseClasses
{
    // Register editor (step 1)
    [UserRepositoryItem("Register")]
    public class RepMWGridLookUpEdit : RepositoryItemGridLookUpEdit
    {
        /// <summary>
        /// Both EditorTypeName overrides return this name, and it is the registry key that ties the
        /// control to this repository type.
        /// </summary>
        internal const string EditorName = "MWGridLookUpEdit";

        /// <summary>
        /// The static constructors of both classes call Register, so the editor is registered as
        /// soon as either type is first used.
        /// </summary>
        static RepMWGridLookUpEdit() { Register(); }
        public string MWPopupFormName = string.Empty;

        public RepMWGridLookUpEdit()
        {
            // An empty NullText shows a blank box when no value is selected.
            NullText = string.Empty;

            this.Popup += new EventHandler(RepMWGridLookUpEdit_Popup);
            this.QueryPopUp += new CancelEventHandler(RepMWGridLookUpEdit_QueryPopUp);
        }

        private void RepMWGridLookUpEdit_Popup(object sender, EventArgs e)
        { 
        }

        private void RepMWGridLookUpEdit_QueryPopUp(object sender, EventArgs e)
        {
        }

        // Default Register / Unregister (step 2)
        public static void Register()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName,
                typeof(MWGridLookUpEdit), // define an owner editor, defined below
                typeof(RepMWGridLookUpEdit),  // define a repository item, defined above
                typeof(GridLookUpEditBaseViewInfo), // define a ViewInfo class
                new ButtonEditPainter(), // define a Painter class
                true                     // helper editor for design-time
                ));
        }

        // Override default read-only properties (step 3)
        public override string EditorTypeName { get { return EditorName; } }

        // Assign (step 4)
        public override void Assign(RepositoryItem item)
        {
            // BeginUpdate and EndUpdate batch the copied settings into one change. The finally
            // block keeps EndUpdate paired with BeginUpdate even when the copy throws.
            BeginUpdate();
            try
            {
                base.Assign(item);
                RepMWGridLookUpEdit source = item as RepMWGridLookUpEdit;
                // A source of another repository type still gets the base settings copied; only
                // the popup name is skipped.
                if (source == null) return;

                MWPopupFormName = source.MWPopupFormName;
            }
            finally { EndUpdate(); }
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // Every lookup's dropdown grid shows the auto filter row, whatever view was assigned.
            View.OptionsView.ShowAutoFilterRow = true;
        }
    }

    // Custom Control (step 6)
    public class MWGridLookUpEdit : GridLookUpEdit
    {
        static MWGridLookUpEdit() { RepMWGridLookUpEdit.Register(); }
        /// <summary>
        /// Null means the repository item's name is used. Any other value, even an empty one, takes
        /// precedence in CreatePopupForm.
        /// </summary>
        public string MWPopupFormName = null;
        
        public MWGridLookUpEdit()
        {
            this.QueryPopUp += new CancelEventHandler(MWGridLookUpEdit_QueryPopUp);
            this.EditValueChanged += new EventHandler(MWGridLookUpEdit_EditValueChanged);
            this.Validated += new EventHandler(MWGridLookUpEdit_Validated);
        }

        private void MWGridLookUpEdit_QueryPopUp(object sender, EventArgs e)
        {
        }

        private void MWGridLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The currency manager of this control's binding context for the lookup source is set
            // to the index of the selected key. Controls bound to that source through the same
            // context then follow the selection.
            if (Properties.DataSource != null)
            {
                CurrencyManager cm;
                cm = this.BindingContext[Properties.DataSource, string.Empty] as CurrencyManager;
                cm.Position = Properties.GetIndexByKeyValue(EditValue);
            }
        }

        private void MWGridLookUpEdit_Validated(object sender, EventArgs e)
        {
            if (Properties.DataSource != null)
            {
                CurrencyManager cm;
                cm = this.BindingContext[Properties.DataSource, string.Empty] as CurrencyManager;
                cm.Position = Properties.GetIndexByKeyValue(EditValue);
            }
        }



        // Define read-only properties (step 7)
        public override string EditorTypeName { get { return RepMWGridLookUpEdit.EditorName; } }
        /// <summary>
        /// Content serialization makes the designer write out the repository item's settings rather
        /// than the property reference.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepMWGridLookUpEdit Properties { get { return base.Properties as RepMWGridLookUpEdit; } }

        // Override CreatePopupForm 
        protected override DevExpress.XtraEditors.Popup.PopupBaseForm CreatePopupForm()
        {
            MWPopupGridLookUpEditForm f;

            if (MWPopupFormName != null)
            {
                f = new MWPopupGridLookUpEditForm(this, MWPopupFormName);
            }
            else
            {
                f = new MWPopupGridLookUpEditForm(this, Properties.MWPopupFormName);
            }

            return f;
        }
    }

    //Custom Popup Form
    public class MWPopupGridLookUpEditForm : PopupGridLookUpEditForm
    {
        private System.ComponentModel.IContainer components = null;
        private string popupFormName = string.Empty;

        public MWPopupGridLookUpEditForm(GridLookUpEdit le, string formName) : base(le) 
        {
            InitializeComponent();
            popupFormName = formName;
        }

        /// <summary>
        /// Turns on the popup's OK button, labels it "Add New" and adds OkButton_Click as its click
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.fShowOkButton = true;
            this.OkButton.Text = "Add New";
            this.OkButton.Click += new EventHandler(OkButton_Click);
        }

        public void OkButton_Click(object sender, EventArgs e)
        {
            // Dispatches on the popup name given by the editor; a name with no case does nothing.
            switch (popupFormName)
            {
                case "car":
                    break;
            }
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

     //Custom view GridLookUpEdit 
    public class MWGridLookUpEditView : DevExpress.XtraGrid.Views.Grid.GridView
    {
        /// <summary>
        /// A view that shows the auto filter row from construction.
        /// </summary>
        public MWGridLookUpEditView()
        {
            OptionsView.ShowAutoFilterRow = true;
        }
    }

}
