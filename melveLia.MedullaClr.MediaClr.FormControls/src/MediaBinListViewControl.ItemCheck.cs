using System;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
    partial class MediaBinListViewControl
    {
        /// <summary>
        /// Mono reports a click on an item's check box as ItemCheck and raises no MouseClick for it, so the
        /// check box is also followed there.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            mListView.ItemCheck += new ItemCheckEventHandler(listView_ItemCheck);
            base.OnLoad(e);
        }

        /// <summary>
        /// Toggles the clip's Selected value as a click on the check box does; a virtual list raises
        /// ItemCheck only where MouseClick misses the check box.
        /// </summary>
        private void listView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (Selecting == MediaBinListViewSelecting.Checkbox && BinClips != null && e.Index >= 0 && e.Index < BinClips.Count)
            {
                ToggleCheck(e.Index);
                mListView.Invalidate(mListView.GetItemRect(e.Index));
            }
        }
    }
}
