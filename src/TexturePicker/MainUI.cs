/*
 * Lets the user choose one source image per texture. Textures from App.Textures fill the left
 * list. Choosing a texture fills the lower-right list with that texture's sources, and choosing a
 * source loads its main file into the preview above. Ticking a source's check box stores it as the
 * texture's SelectedSource, and ignoreCheckEvents blocks re-entry while the other boxes are
 * cleared. The lists are rebound when the form loads and after a new project is created.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TexturePicker {
    /// <summary>
    /// Main Windows UI
    /// </summary>
    public class MainUI : Form
    {
        #region Fields

        // Members
        private bool ignoreCheckEvents = false;

        // Controls
        private ListView lvTextures;
        private ColumnHeader colName;
        private Splitter splitV;
        private TextureView textureView;
        private Splitter splitter1;
        private ListView lvSources;
        private ColumnHeader colSourceSize;
        private ColumnHeader colSourceFolder;
        private MainMenu mainMenu;
        private MenuItem mnuFile;
        private MenuItem mnuFileNewProject;
        private MenuItem mnuFileSep1;
        private MenuItem mnuFileExit;
        private MenuItem mnuHelp;
        private MenuItem mnuHelpAbout;
        private MenuItem mnuFileExport;
        private ColumnHeader colSourceFiles;
        private System.ComponentModel.Container components = null;
        private ColumnHeader colSourceComponents;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public MainUI()
        {
            // Only builds the controls; no data is bound until OnLoad.
            InitializeComponent();
        }
        #endregion


        #region Form Overrides

        /// <summary>
        /// Cleanup form
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Owned components are released only on an explicit Dispose, not when called from the
            // finalizer.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Initializes the form components
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainUI));
            this.lvTextures = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.splitV = new System.Windows.Forms.Splitter();
            this.textureView = new TexturePicker.TextureView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.lvSources = new System.Windows.Forms.ListView();
            this.colSourceFolder = new System.Windows.Forms.ColumnHeader();
            this.colSourceComponents = new System.Windows.Forms.ColumnHeader();
            this.colSourceSize = new System.Windows.Forms.ColumnHeader();
            this.colSourceFiles = new System.Windows.Forms.ColumnHeader();
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.mnuFile = new System.Windows.Forms.MenuItem();
            this.mnuFileNewProject = new System.Windows.Forms.MenuItem();
            this.mnuFileExport = new System.Windows.Forms.MenuItem();
            this.mnuFileSep1 = new System.Windows.Forms.MenuItem();
            this.mnuFileExit = new System.Windows.Forms.MenuItem();
            this.mnuHelp = new System.Windows.Forms.MenuItem();
            this.mnuHelpAbout = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // lvTextures
            // 
            this.lvTextures.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                          this.colName});
            this.lvTextures.Dock = System.Windows.Forms.DockStyle.Left;
            this.lvTextures.GridLines = true;
            this.lvTextures.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvTextures.HideSelection = false;
            this.lvTextures.Location = new System.Drawing.Point(0, 0);
            this.lvTextures.MultiSelect = false;
            this.lvTextures.Name = "lvTextures";
            this.lvTextures.Size = new System.Drawing.Size(272, 519);
            this.lvTextures.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvTextures.TabIndex = 0;
            this.lvTextures.View = System.Windows.Forms.View.Details;
            this.lvTextures.SelectedIndexChanged += new System.EventHandler(this.lvTextures_SelectedIndexChanged);
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 265;
            // 
            // splitV
            // 
            this.splitV.Location = new System.Drawing.Point(272, 0);
            this.splitV.Name = "splitV";
            this.splitV.Size = new System.Drawing.Size(3, 519);
            this.splitV.TabIndex = 1;
            this.splitV.TabStop = false;
            // 
            // textureView
            // 
            this.textureView.Dock = System.Windows.Forms.DockStyle.Top;
            this.textureView.Location = new System.Drawing.Point(275, 0);
            this.textureView.Name = "textureView";
            this.textureView.Size = new System.Drawing.Size(471, 316);
            this.textureView.TabIndex = 2;
            this.textureView.TabStop = false;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(275, 316);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(471, 3);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // lvSources
            // 
            this.lvSources.AllowColumnReorder = true;
            this.lvSources.CheckBoxes = true;
            this.lvSources.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                         this.colSourceFolder,
                                                                                         this.colSourceComponents,
                                                                                         this.colSourceSize,
                                                                                         this.colSourceFiles});
            this.lvSources.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSources.FullRowSelect = true;
            this.lvSources.GridLines = true;
            this.lvSources.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvSources.HideSelection = false;
            this.lvSources.Location = new System.Drawing.Point(275, 319);
            this.lvSources.MultiSelect = false;
            this.lvSources.Name = "lvSources";
            this.lvSources.Size = new System.Drawing.Size(471, 200);
            this.lvSources.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvSources.TabIndex = 1;
            this.lvSources.View = System.Windows.Forms.View.Details;
            this.lvSources.SelectedIndexChanged += new System.EventHandler(this.lvSources_SelectedIndexChanged);
            this.lvSources.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvSources_ItemCheck);
            // 
            // colSourceFolder
            // 
            this.colSourceFolder.Text = "Source";
            this.colSourceFolder.Width = 301;
            // 
            // colSourceComponents
            // 
            this.colSourceComponents.Text = "Compon.";
            this.colSourceComponents.Width = 64;
            // 
            // colSourceSize
            // 
            this.colSourceSize.Text = "Size";
            // 
            // colSourceFiles
            // 
            this.colSourceFiles.Text = "Files";
            this.colSourceFiles.Width = 39;
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.mnuFile,
                                                                                      this.mnuHelp});
            // 
            // mnuFile
            // 
            this.mnuFile.Index = 0;
            this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                    this.mnuFileNewProject,
                                                                                    this.mnuFileExport,
                                                                                    this.mnuFileSep1,
                                                                                    this.mnuFileExit});
            this.mnuFile.Text = "&File";
            // 
            // mnuFileNewProject
            // 
            this.mnuFileNewProject.Index = 0;
            this.mnuFileNewProject.Text = "&New Project...";
            this.mnuFileNewProject.Click += new System.EventHandler(this.mnuFileNewProject_Click);
            // 
            // mnuFileExport
            // 
            this.mnuFileExport.Index = 1;
            this.mnuFileExport.Text = "&Export Textures";
            this.mnuFileExport.Click += new System.EventHandler(this.mnuFileExport_Click);
            // 
            // mnuFileSep1
            // 
            this.mnuFileSep1.Index = 2;
            this.mnuFileSep1.Text = "-";
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Index = 3;
            this.mnuFileExit.Text = "E&xit";
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.Index = 1;
            this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                    this.mnuHelpAbout});
            this.mnuHelp.Text = "Help";
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Index = 0;
            this.mnuHelpAbout.Text = "About...";
            this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
            // 
            // MainUI
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(746, 519);
            this.Controls.Add(this.lvSources);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.textureView);
            this.Controls.Add(this.splitV);
            this.Controls.Add(this.lvTextures);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Menu = this.mainMenu;
            this.Name = "MainUI";
            this.Text = "Texture Picker";
            this.ResumeLayout(false);

        }

        #endregion


        #region Data Binding

        /// <summary>
        /// Binds the project to the UI
        /// </summary>
        private void BindToProject()
        {
            this.BindToTextures();
        }

        /// <summary>
        /// Binds the textures to the UI
        /// </summary>
        private void BindToTextures()
        {
            // Suspends redrawing while the list is rebuilt; EndUpdate below turns it back on.
            this.lvTextures.BeginUpdate();
            this.lvTextures.Items.Clear();
            foreach(Texture tex in App.Textures) {
                ListViewItem item = new ListViewItem(tex.Name);
                item.Tag = tex;
                lvTextures.Items.Add(item);
            }

            // Select and bind first texture if exists
            if (lvTextures.Items.Count > 0) {
                // Sorting is Ascending, so this is the alphabetically first texture. Selecting it
                // raises SelectedIndexChanged, which binds its sources.
                lvTextures.Items[0].Selected = true;
            }
            else {
                // With no textures, the source list and preview are cleared.
                BindToTexture(null);
            }

            this.lvTextures.EndUpdate();
        }

        /// <summary>
        /// Binds the texture to the UI
        /// </summary>
        private void BindToTexture(Texture texture)
        {
            this.lvSources.BeginUpdate();
            this.lvSources.Items.Clear();

            if (texture == null) {
                BindToSource(null);
            }
            else {
                foreach(Source src in texture.Sources) {
                    // Each row has four columns: name, components, total size and file count.
                    ListViewItem item = new ListViewItem(new string[]{ 
                        src.Name, null, null, null });
                    item.SubItems[1].Text = src.Components.ToString();

                    // Sums byte lengths as a double so the size can show fractional kilobytes,
                    // e.g. files of 1536 and 512 bytes give 2048 / 1024 = 2, shown as "2.00k".
                    double size = 0;
                    foreach (System.IO.FileInfo file in src.AssociatedFiles) {
                        size += file.Length;
                    }
                    size = size / 1024;
                    item.SubItems[2].Text = string.Format("{0}k", 
                        size.ToString("0.00"));

                    item.SubItems[3].Text = src.AssociatedFiles.Count.ToString();

                    // Compares by reference to find the texture's current choice, and marks that
                    // row both checked and selected.
                    if (texture.SelectedSource == src) {
                        item.Checked = true;
                        item.Selected = true;
                    }

                    item.Tag = src;
                    lvSources.Items.Add(item);
                }

                // Clear the image if there is nothing to display
                if (lvSources.Items.Count < 1) {
                    // A texture with no sources leaves nothing to preview, so the image is
                    // cleared.
                    BindToSource(null);
                }
            }

            this.lvSources.EndUpdate();
        }

        /// <summary>
        /// Binds the selected source to the image
        /// </summary>
        private void BindToSource(Source source)
        {
            if (source == null) {
                this.textureView.Image = null;
            }
            else {
                try {
                    // GDI+ keeps the file open for as long as the returned Image lives.
                    this.textureView.Image = Image.FromFile(source.MainFile.FullName);
                }
                catch(Exception e) {
                    // On failure the previous preview image stays on screen.
                    MessageBox.Show(string.Format("Could not display texture. {0}", 
                        e.Message));
                }
            }
        }
        #endregion


        #region Control Events

        /// <summary>
        /// Occurs when user selects a different source
        /// </summary>
        private void lvSources_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lvSources.SelectedIndices.Count > 0) { 
                // MultiSelect is off, so at most one index is selected.
                BindToSource((Source)lvSources.Items[lvSources.SelectedIndices[0]].Tag);
            }
            else {
                BindToSource(null);
            }
        }

        /// <summary>
        /// Occurs when user selects the check box of a source.
        /// </summary>
        private void lvSources_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Unchecking the other items below raises ItemCheck again. This flag makes those
            // nested calls return at once instead of reverting the uncheck.
            if (ignoreCheckEvents) return;
            ignoreCheckEvents = true;

            // ItemCheck fires before the state changes, so NewValue holds the pending state.
            if (e.NewValue == CheckState.Checked) {
                // Uncheck all except this one
                foreach (ListViewItem item in lvSources.CheckedItems) {
                    item.Checked = false;
                }

                // Expects a texture to be selected; with none, SelectedIndices[0] throws.
                Texture tex = (Texture)lvTextures.Items[lvTextures.SelectedIndices[0]].Tag;
                Source src = (Source)lvSources.Items[e.Index].Tag;
                tex.SelectedSource = src;
            }
            else {
                // A user attempt to uncheck is reverted, so a checked source can only be replaced
                // by checking another. This behaves like a radio button.
                e.NewValue = CheckState.Checked;
            }

            // Reset so the next user click is handled.
            ignoreCheckEvents = false;
        }
        
        /// <summary>
        /// Occurs when user selects a different texture
        /// </summary>
        private void lvTextures_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lvTextures.SelectedIndices.Count > 0) { 
                // Rebinds the source list; with no texture selected, the list and preview are
                // cleared.
                BindToTexture((Texture)lvTextures.Items[lvTextures.SelectedIndices[0]].Tag);
            }
            else {
                BindToTexture(null);
            }
        }


        /// <summary>
        /// Occurs when the application is closing
        /// </summary>
        private void mnuFileExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// User wants to create a new project
        /// </summary>
        private void mnuFileNewProject_Click(object sender, System.EventArgs e)
        {
            // Rebinds only when NewProject reports success; otherwise the current lists stay.
            if (App.NewProject()) {
                this.BindToProject();
            }
        }
        
        /// <summary>
        /// User wants to view the about info
        /// </summary>
        private void mnuHelpAbout_Click(object sender, System.EventArgs e)
        {
            AboutDialog dlg = new AboutDialog();
            dlg.ShowDialog(this);
            // A form shown with ShowDialog is not disposed when closed, so it is released here.
            dlg.Dispose();
        }

        /// <summary>
        /// Export textures
        /// </summary>
        private void mnuFileExport_Click(object sender, System.EventArgs e)
        {
            App.ExportTextures();
        }

        /// <summary>
        /// Form key
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Check key combinations
            if (e.Alt) {
                // Alt pressed alone reports Keys.Menu. The early return also skips base.OnKeyDown.
                if (e.KeyCode == Keys.Menu) {
                    return;
                }
                if (e.KeyCode == Keys.Left) {
                    // KeyPreview is on, so the form sees these keys before the focused list does.
                    lvTextures.Focus();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Right) {
                    lvSources.Focus();
                    e.Handled = true;
                }
            }
		
            // Passes every other key, and Alt+Left/Right as well, to the base handler.
            base.OnKeyDown(e);
        }
        #endregion


        #region Form Overrides

        /// <summary>
        /// Form loaded
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {			
            // The base call comes first, so Load event handlers run before the project is bound.
            base.OnLoad(e);
            this.BindToProject();
        }
        #endregion
    }
}
