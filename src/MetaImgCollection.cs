/*
 * Stores MetaImg records and either returns their file names as an array in list order or replays
 * each record onto an ImgCollection; every item must be a MetaImg.
 */
using System.Collections;

namespace SlideStudio {
    public class MetaImgCollection:ArrayList {
        public MetaImgCollection():base() {
        }
        public string[] GetFileNames() {
            int j=0;
            string[] fileNames=new string[Count];
            foreach (MetaImg metaImg in this) {
                fileNames[j]=metaImg.FileName;
                j++;
            }
            return fileNames;
        }
        public void Apply(ImgCollection imgCol) {
            foreach (MetaImg metaImg in this)
                metaImg.Apply(imgCol);
        }
    }
}
