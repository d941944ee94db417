namespace LansaLio
{
    partial class SelectVersion
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.projectLabel = new System.Windows.Forms.Label();
            this.versionList = new System.Windows.Forms.ListView();
            this.versionColumn = new System.Windows.Forms.ColumnHeader();
            this.tagColumn = new System.Windows.Forms.ColumnHeader();
            this.folderColumn = new System.Windows.Forms.ColumnHeader();
            this.messageLabel = new System.Windows.Forms.Label();
            this.launchButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // projectLabel
            //
            this.projectLabel.Location = new System.Drawing.Point(12, 12);
            this.projectLabel.Name = "projectLabel";
            this.projectLabel.Size = new System.Drawing.Size(560, 20);
            //
            // versionList
            //
            this.versionList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.versionColumn,
            this.tagColumn,
            this.folderColumn});
            this.versionList.FullRowSelect = true;
            this.versionList.HideSelection = false;
            this.versionList.Location = new System.Drawing.Point(12, 38);
            this.versionList.MultiSelect = false;
            this.versionList.Name = "versionList";
            this.versionList.Size = new System.Drawing.Size(560, 200);
            this.versionList.View = System.Windows.Forms.View.Details;
            //
            // versionColumn
            //
            this.versionColumn.Text = "Version";
            this.versionColumn.Width = 100;
            //
            // tagColumn
            //
            this.tagColumn.Text = "Tag";
            this.tagColumn.Width = 90;
            //
            // folderColumn
            //
            this.folderColumn.Text = "Folder";
            this.folderColumn.Width = 360;
            //
            // messageLabel
            //
            this.messageLabel.Location = new System.Drawing.Point(12, 250);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(470, 20);
            //
            // launchButton
            //
            this.launchButton.Location = new System.Drawing.Point(497, 246);
            this.launchButton.Name = "launchButton";
            this.launchButton.Size = new System.Drawing.Size(75, 25);
            this.launchButton.Text = "Launch";
            this.launchButton.Click += new System.EventHandler(this.launchButton_Click);
            //
            // SelectVersion
            //
            this.AcceptButton = this.launchButton;
            this.ClientSize = new System.Drawing.Size(584, 283);
            this.Controls.Add(this.projectLabel);
            this.Controls.Add(this.versionList);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.launchButton);
            this.Name = "SelectVersion";
            this.Text = "Launch BRAVOZA";
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.Label projectLabel;
        internal System.Windows.Forms.ListView versionList;
        internal System.Windows.Forms.ColumnHeader versionColumn;
        internal System.Windows.Forms.ColumnHeader tagColumn;
        internal System.Windows.Forms.ColumnHeader folderColumn;
        internal System.Windows.Forms.Label messageLabel;
        internal System.Windows.Forms.Button launchButton;
    }
}
