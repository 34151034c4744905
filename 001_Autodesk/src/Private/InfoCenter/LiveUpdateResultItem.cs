using System;
using System.Xml.Serialization;
using Autodesk.Internal.InfoCenter;
using Autodesk.Windows;

namespace Autodesk.Private.InfoCenter
{
    /// <summary>
    /// The request result item for Infocenter Live Update Request.
    /// </summary>
    internal class LiveUpdateResultItem : ResultItem
    {
        private string mLatestUpdate;
        private int mCount;

        /// <summary>
        /// Constructor
        /// </summary>
        public LiveUpdateResultItem()
        {
            mCount = 0;
            mLatestUpdate = string.Empty;
        }

        /// <summary>
        /// The retrieved update
        /// </summary>
        public string LatestUpdate
        {
            get { return mLatestUpdate; }
            set { mLatestUpdate = value; }
        }

        /// <summary>
        /// The number of retrieved updates
        /// </summary>
        public int Count
        {
            get { return mCount; }
            set { mCount = value; }
        }


        /// <summary>
        /// The balloon's event arguments are not passed on; every click raises a fresh, empty
        /// result click.
        /// </summary>
        internal void LiveUpdateBalloonClicked(object sender, BalloonFunctionClickedEventArgs e)
        {
            ResultClickEventArgs ev = new ResultClickEventArgs();
            this.OnResultClicked(ev);
        }

        /// <summary>
        /// Parse the data from the raw packet returned from FDcc to display in UI.
        /// </summary>
        /// <param name="statusString">The live udpated XML string from FDcc</param>
        internal void ParseData(string statusString)
        {
            try
            {
                //Retrieve total count of the applicable patches
                string logicaltag = "AVAILABLEPATCHES Total=\"";
                int index = statusString.IndexOf(logicaltag);
                if (index >= 0)
                {
                    string countstr = statusString.Substring(index + logicaltag.Length);
                    if (countstr != null)
                    {
                        // Cuts at the first quote after the tag, so Total="12" yields "12". A
                        // missing closing quote gives IndexOf -1, Substring throws, and the catch
                        // resets both fields.
                        countstr = countstr.Substring(0, countstr.IndexOf("\""));
                        // Int32.Parse throws on empty, non-numeric or out-of-range text such as
                        // Total="", which falls into the catch below.
                        mCount = Int32.Parse(countstr);
                    }
                }

                //Get the latest update by name
                logicaltag = "PatchTitle=\"";
                // LastIndexOf takes the final PatchTitle in the string, so the newest update is
                // assumed to be listed last.
                index = statusString.LastIndexOf(logicaltag);
                if (index >= 0)
                {
                    string Updatestr = statusString.Substring(index + logicaltag.Length);
                    if (Updatestr != null)
                    {
                        mLatestUpdate = Updatestr.Substring(0, Updatestr.IndexOf("\""));
                    }
                }
            }
            catch(Exception)
            {
                // Any parse failure, including a null statusString or a non-numeric count, leaves
                // the item at zero updates and an empty title rather than a partial result.
                mCount = 0;
                mLatestUpdate = string.Empty;
            }

        } // ParseData()

    } // class LiveUpdateResultItem


    /// <summary>
    /// The XML Version info structure for the Infocenter Live Update Request.
    /// </summary>
    [PrivateUseOnly]
    public class ICXmlVersionInfo
    {
        /// <summary>
        /// The version sits in static fields, shared by all instances of the request; the MajorVer
        /// and MinorVer attributes write it out.
        /// </summary>
        public static int MajorVersion = 1;
        public static int MinorVersion = 0;
        [XmlAttribute("MajorVer")]
        public int MajorVer { get { return MajorVersion; } set { } }
        [XmlAttribute("MinorVer")]
        public int MinorVer { get { return MinorVersion; } set { } }

        /// <summary>
        /// Constructor
        /// </summary>
        public ICXmlVersionInfo() { }
    }
} // namespace Autodesk.Private.InfoCenter
