namespace De.Lantavo.GraphicsEngine
{
    using System;
    using De.Lantavo.Common.Model;

    /// <summary>
    /// Describes event args for graphics data delivered while executing a command.
    /// </summary>
    public class LantavoExecutingCommandGraphicsDataEventArgs : LantavoExecutingCommandBaseEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="commandParameter">the command parameter.</param>
        /// <param name="data">the data.</param>
        /// <param name="endOfData">indicates end of data.</param>
        public LantavoExecutingCommandGraphicsDataEventArgs(LantavoGffCommandParameter commandParameter, byte[] data, bool endOfData)
            : base(commandParameter)
        {
            // The array is stored by reference, so a handler sees any later changes the sender
            // makes to the same buffer. EndOfData stays settable here, unlike in
            // LantavoGraphicDataReceivedEventArgs, so a handler can change it after construction.
            this.Data = data;
            this.EndOfData = endOfData;
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        public byte[] Data { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether end of data has been reached.
        /// </summary>
        public bool EndOfData { get; set; }
    }

    /// <summary>
    /// Describes event args for the graphics data format announced while executing a command.
    /// </summary>
    public class LantavoExecutingCommandGraphicsDataInitEventArgs : LantavoExecutingCommandBaseEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="commandParameter">the command parameter.</param>
        /// <param name="dataFormat">the data format.</param>
        public LantavoExecutingCommandGraphicsDataInitEventArgs(LantavoGffCommandParameter commandParameter, LantavoGraphicsDataFormat dataFormat)
            : base(commandParameter)
        {
            // The format object is stored by reference. If the sender changes it after raising the
            // event, the handler sees those changes.
            this.DataFormat = dataFormat;
        }

        /// <summary>
        /// Gets the data format.
        /// </summary>
        public LantavoGraphicsDataFormat DataFormat { get; private set; }
    }

    /// <summary>
    /// Describes event args for the detection of file details.
    /// </summary>
    public class LantavoFileDetailDetectEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fileDetail">the file detail (not null).</param>
        /// <param name="tag">tag that will be included in event args.</param>
        /// <param name="logFile">the log.</param>
        public LantavoFileDetailDetectEventArgs(LantavoFileDetail fileDetail, object tag, string logFile)
        {
            // Nothing is checked here, so the "not null" rule for fileDetail is up to the caller.
            // LogFile can be replaced by a handler after construction.
            this.FileDetail = fileDetail;
            this.Tag = tag;
            this.LogFile = logFile;
        }

        /// <summary>
        /// Gets the file detail.
        /// </summary>
        public LantavoFileDetail FileDetail { get; private set; }

        /// <summary>
        /// Gets the tag.
        /// </summary>
        public object Tag { get; private set; }

        /// <summary>
        /// Gets or sets the log file for detection.
        /// </summary>
        public string LogFile { get; set; }
    }

    /// <summary>
    /// Describes event args for the detection of page details.
    /// </summary>
    public class LantavoPageDetailDetectEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="pageDetail">the page detail (not null).</param>
        /// <param name="indexWithinPageDetails">index within page detail array.</param>
        /// <param name="tag">tag that will be included in event args.</param>
        public LantavoPageDetailDetectEventArgs(LantavoPageDetail pageDetail, int indexWithinPageDetails, object tag)
        {
            // The index is not range-checked against any page detail array; the caller must supply
            // a valid position.
            this.PageDetail = pageDetail;
            this.IndexWithinPageDetails = indexWithinPageDetails;
            this.Tag = tag;
        }

        /// <summary>
        /// Gets the page detail.
        /// </summary>
        public LantavoPageDetail PageDetail { get; private set; }

        /// <summary>
        /// Gets the index within page details.
        /// </summary>
        public int IndexWithinPageDetails { get; private set; }

        /// <summary>
        /// Gets the tag.
        /// </summary>
        public object Tag { get; private set; }
    }

    /// <summary>
    /// Describes event args for the detection of cost 
    /// </summary>
    public class LantavoCostTrackingEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="costTrackingData">the cost tracking data</param>
        /// <param name="printObjectId">the print object id</param>
        public LantavoCostTrackingEventArgs(LantavoCostTrackingData costTrackingData, long printObjectId)
        {
            // The cost data is kept by reference together with the id of the print object it
            // belongs to.
            this.CostTrackingData = costTrackingData;
            this.PrintObjectId = printObjectId;
        }

        /// <summary>
        /// Gets the cost tracking data.
        /// </summary>
        public LantavoCostTrackingData CostTrackingData { get; private set; }

        /// <summary>
        /// Gets the print object id.
        /// </summary>
        public long PrintObjectId { get; private set; }
    }

    /// <summary>
    /// Describes event args for detecting multipage postscript files in which all pages get printed at once
    /// </summary>
    public class LantavoMultipagePsEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="pageFilePath">file path with the page count.</param>
        /// <param name="pageIndex">page index of the page.</param>
        public LantavoMultipagePsEventArgs(string pageFilePath, int pageIndex)
        {
            // Used when all pages of a multipage PostScript file are printed at once; each event
            // carries one page's file and its index.
            this.PageFilePath = pageFilePath;
            this.PageIndex = pageIndex;
        }

        /// <summary>
        /// Gets the file path.
        /// </summary>
        public string PageFilePath
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the page index.
        /// </summary>
        public int PageIndex
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Describes event args for detecting multipage postscript files in which each page gets printed delayed
    /// </summary>
    public class LantavoMultipagePsSeparatedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="pageFilePath">path to the page file.</param>
        /// <param name="pageIndex">page index with in the page detail.</param>
        /// <param name="printSet">the printset.</param>
        public LantavoMultipagePsSeparatedEventArgs(string pageFilePath, int pageIndex, LantavoPrintSet printSet)
        {
            // Used when each page is printed separately; the print set travels with every page so
            // it can be handled on its own.
            this.PageFilePath = pageFilePath;
            this.PageIndex = pageIndex;
            this.PrintSet = printSet;
        }

        /// <summary>
        /// Gets the file path.
        /// </summary>
        public string PageFilePath
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the page index.
        /// </summary>
        public int PageIndex
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the print set.
        /// </summary>
        public LantavoPrintSet PrintSet
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// DataFormat event args.
    /// </summary>
    public class LantavoGraphicDataInitEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dataFormat">the data format.</param>
        public LantavoGraphicDataInitEventArgs(LantavoGraphicsDataFormat dataFormat)
        {
            this.DataFormat = dataFormat;
        }

        /// <summary>
        /// Gets the data format.
        /// </summary>
        public LantavoGraphicsDataFormat DataFormat { get; private set; }
    }

    /// <summary>
    /// Graphic data reception event args.
    /// </summary>
    public class LantavoGraphicDataReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="data">the data.</param>
        /// <param name="endOfData">indicates end of data.</param>
        public LantavoGraphicDataReceivedEventArgs(byte[] data, bool endOfData)
        {
            // Both values are fixed at construction. Data is expected as 8-bit grayscale at the
            // requested resolution, one byte per pixel.
            this.Data = data;
            this.EndOfData = endOfData;
        }

        /// <summary>
        /// Gets the data which must be 8bits grayscale with pixel density of requested resolution.
        /// </summary>
        public byte[] Data { get; private set; }

        /// <summary>
        /// Gets a value indicating whether end of data has been reached.
        /// </summary>
        public bool EndOfData { get; private set; }
    }
}
