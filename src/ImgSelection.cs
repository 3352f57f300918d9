/*
 * Keeps a list of selected Img objects and shows the selection by painting each image's picture
 * box background. Each change first paints the current members with the unselected color, then
 * alters the list, then paints the new members with the selected color, so images that leave the
 * selection get their normal color back.
 */
using System.Collections;
using System.Drawing;

namespace SlideStudio {
    public class ImgSelection:ArrayList {
        private Color selColor, unSelColor;
        public Color SelectedColor {
            get { return selColor; }
            set { selColor=value; }
        }
        public Color UnSelectedColor {
            get { return unSelColor; }
            set { unSelColor=value; }
        }
        public ImgSelection():base() {
            selColor=SystemColors.Highlight;
            unSelColor=SystemColors.Control;
        }
        public void Reset() {
            UnMark();
            // UnMark must run before Clear, or the removed images would keep the selected
            // background.
            Clear();
        }
        public void SetSingle(Img img) {
            UnMark();
            Clear();
            Add(img);
            Mark();
        }
        /// <summary>
        /// Adds each image that is not selected yet, so every image is in the selection once.
        /// </summary>
        public override void AddRange(ICollection col) {
            UnMark();
            // Items go through base.Add so that Mark runs once at the end rather than once per
            // item.
            foreach (object o in col) if (!Contains(o)) base.Add(o);
            Mark();
        }
        public override int Add(object o) {
            int res=base.Add(o);
            Mark();
            return res;
        }
        public void XAdd(object o) {
            UnMark();
            if (Contains(o)) Remove(o);
            else Add(o);
            Mark();
        }
        public void UnMark() {
            Colorize(unSelColor);
        }
        public void Mark() {
            Colorize(selColor);
        }
        public void Colorize(Color col) {
            IEnumerator enu=GetEnumerator();
            while (enu.MoveNext()) {
                // Every member is cast to Img, so an item of any other type throws here.
                Img img=(Img)enu.Current;
                img.picBox.BackColor=col;
            }
        }
    }
}
