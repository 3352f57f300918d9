/*
 * Holds the saved edit settings for one image file and replays them onto the matching loaded Img.
 * Apply looks the image up by file name in an ImgCollection, then applies the flips, the rotation,
 * brightness, black and white, contrast and both captions, in that order.
 */
namespace SlideStudio {
    public class MetaImg {
        string fileName;
        int orientation;
        bool hFlip;
        bool vFlip;
        string detailText;
        string shortText;
        public string FileName {
            get { return fileName; }
            set { fileName=value; }
        }
        public string ShortText {
            get { return shortText; }
            set { shortText=value; }
        }
        public string DetailText {
            get { return detailText; }
            set { detailText=value; }
        }
        public int Orientation {
            get { return orientation; }
            set { orientation=value; }
        }
        public bool HFlip {
            get { return hFlip; }
            set { hFlip=value; }
        }
        public bool VFlip {
            get { return vFlip; }
            set { vFlip=value; }
        }
        /// <summary>
        /// These start at zero and false, and Apply passes them on even when they were never
        /// changed.
        /// </summary>
        int brightness=0, contrast=0;
        bool bw=false;
        public MetaImg(string fileName) {      
            this.fileName=fileName;
            hFlip=false;
            vFlip=false;
            orientation=0;
            shortText="";
            detailText="";
        }
        public void Apply(ImgCollection imgCol) {
            Img img=imgCol.GetImg(fileName);
            // An image that is not loaded in the collection is skipped and nothing changes.
            if (img!=null) {
                // The flips come before the rotation, as ApplyRotateFlip applies the saved flags.
                // Applying them after it would give a different result for 90 and 270.
                if (hFlip) img.FlipH();
                if (vFlip) img.FlipV();
                // Only 90, 180 and 270 rotate, as one, two or three clockwise quarter turns; 0 or
                // any other value, such as -90 or 45, leaves the image unrotated.
                switch (orientation) {
                    case 90:
                        img.RotateCw();
                        break;
                    case 180:
                        img.RotateCw();
                        img.RotateCw();
                        break;
                    case 270:
                        img.RotateCw();
                        img.RotateCw();
                        img.RotateCw();
                        break;
                }
                // These three run on every Apply, even when brightness and contrast are 0 and bw
                // is false.
                img.AdjustBrightness(brightness);
                img.AdjustBW(bw);
                img.AdjustContrast(contrast);
                img.ShortText=shortText;
                img.DetailText=detailText;
            }
        }
        public int Brightness {
            get { return brightness; }
            set { brightness=value; }
        }
        public int Contrast {
            get { return contrast; }
            set { contrast=value; }
        }
        public bool BW {
            get { return bw; }
            set { bw=value; }
        }
    }
}
