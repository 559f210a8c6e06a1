using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
    partial class MediaBinListViewControl
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private bool PrvDisposing = false;
        private bool Initialized = true;
        private int DisableNotifyCount = 0;

        private MediaBinComponent mMediaBinService = null;
        private IMediaClipBin mMediaClipBin = null;
        private MediaExportBinServiceComponent mExportBinService = null;
        private BinClipLinking mClipsLinkedTo = BinClipLinking.AutoSourceClips;
        private IMediaExportClipRequest mExportClipRequest = null;

        private MediaBinListViewStyle mStyle = MediaBinListViewStyle.Standard;
        private MediaBinListViewSelecting mSelecting = MediaBinListViewSelecting.None;
        private bool mReadOnly = false;
        private System.Drawing.Color mGrayTextColor = System.Drawing.Color.Gray;
        private System.Drawing.Color mExportTextColor = System.Drawing.Color.DarkRed;

        

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">TRUE, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls FALSE.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing) PrvDispose();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            mListView = new System.Windows.Forms.ListView();
            fileNameColumnHeader = new System.Windows.Forms.ColumnHeader();
            pathColumnHeader = new System.Windows.Forms.ColumnHeader();
            vidSizeColumnHeader = new System.Windows.Forms.ColumnHeader();
            vidDurationColumnHeader = new System.Windows.Forms.ColumnHeader();
            vidRateColumnHeader = new System.Windows.Forms.ColumnHeader();
            parColumnHeader = new System.Windows.Forms.ColumnHeader();
            SuspendLayout();
            // 
            // listView
            // 
            mListView.AllowColumnReorder = true;
            mListView.AllowDrop = true;
            mListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            fileNameColumnHeader,
            pathColumnHeader,
            vidSizeColumnHeader,
            vidDurationColumnHeader,
            vidRateColumnHeader,
            parColumnHeader});
            mListView.Dock = System.Windows.Forms.DockStyle.Fill;
            mListView.FullRowSelect = true;
            mListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            mListView.HideSelection = false;
            mListView.Location = new System.Drawing.Point(0, 0);
            mListView.Name = "listView";
            mListView.OwnerDraw = true;
            mListView.ShowItemToolTips = true;
            mListView.Size = new System.Drawing.Size(1215, 150);
            mListView.TabIndex = 0;
            mListView.UseCompatibleStateImageBehavior = false;
            mListView.View = System.Windows.Forms.View.Details;
            mListView.VirtualMode = true;
            mListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(listView_MouseDoubleClick);
            mListView.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(listView_DrawColumnHeader);
            mListView.MouseClick += new System.Windows.Forms.MouseEventHandler(listView_MouseClick);
            mListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(listView_DrawItem);
            mListView.SelectedIndexChanged += new System.EventHandler(listView_SelectedIndexChanged);
            mListView.DragDrop += new System.Windows.Forms.DragEventHandler(listView_DragDrop);
            mListView.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(listView_PreviewKeyDown);
            mListView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(listView_RetrieveVirtualItem);
            mListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(listView_ItemSelectionChanged);
            mListView.KeyUp += new System.Windows.Forms.KeyEventHandler(listView_KeyUp);
            mListView.DragOver += new System.Windows.Forms.DragEventHandler(listView_DragOver);
            // 
            // fileNameColumnHeader
            // 
            fileNameColumnHeader.Tag = "FileName";
            fileNameColumnHeader.Text = "Name";
            fileNameColumnHeader.Width = 120;
            // 
            // pathColumnHeader
            // 
            pathColumnHeader.Tag = "Path";
            pathColumnHeader.Text = "Path";
            pathColumnHeader.Width = 250;
            // 
            // vidSizeColumnHeader
            // 
            vidSizeColumnHeader.Tag = "VidSize";
            vidSizeColumnHeader.Text = "Resolution";
            vidSizeColumnHeader.Width = 80;
            // 
            // vidDurationColumnHeader
            // 
            vidDurationColumnHeader.Tag = "VidDuration";
            vidDurationColumnHeader.Text = "Duration";
            vidDurationColumnHeader.Width = 80;
            // 
            // vidRateColumnHeader
            // 
            vidRateColumnHeader.Tag = "VidRate";
            vidRateColumnHeader.Text = "f/s";
            // 
            // parColumnHeader
            // 
            parColumnHeader.Tag = "PAR";
            parColumnHeader.Text = "PAR";
            // 
            // MediaBinListViewControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(mListView);
            Name = "MediaBinListViewControl";
            Size = new System.Drawing.Size(1215, 150);
            ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView mListView;
        private System.Windows.Forms.ColumnHeader fileNameColumnHeader;
        private System.Windows.Forms.ColumnHeader pathColumnHeader;
        private System.Windows.Forms.ColumnHeader vidSizeColumnHeader;
        private System.Windows.Forms.ColumnHeader vidDurationColumnHeader;
        private System.Windows.Forms.ColumnHeader vidRateColumnHeader;
        private System.Windows.Forms.ColumnHeader parColumnHeader;
    }
}
