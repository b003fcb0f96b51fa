using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using Newtonsoft.Json;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Ipc reply command for histogram.
    /// </summary>
    [DataContract]
    public class LantavoIpcReplyHistogramFinished : LantavoIpcReplyCommandFinished
    {
        #region Data members

        /// <summary>
        /// Gets the data one.
        /// </summary>
        /// <value>The data one.</value>
        [DataMember]
        public Dictionary<byte, int> HistogramDataOne { get; private set; }

        /// <summary>
        /// Gets the data two.
        /// </summary>
        /// <value>The data two.</value>
        [DataMember]
        public Dictionary<byte, int> HistogramDataTwo { get; private set; }

        /// <summary>
        /// Gets the data three.
        /// </summary>
        /// <value>The data three.</value>
        [DataMember]
        public Dictionary<byte, int> HistogramDataThree { get; private set; }

        /// <summary>
        /// Gets the color space.
        /// </summary>
        /// <value>The color space.</value>
        [DataMember]
        public LantavoColorManagementColorSpace ColorSpace { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Constructs a LantavoHistogram object based on the dictionaries of the message.
        /// </summary>
        /// <returns>The matching LantavoHistogram object.</returns>
        public LantavoHistogram Histogram()
        {
            // Rebuilds the histogram from the three generic slots; the slot-to-channel mapping
            // must match the constructor.
            switch (ColorSpace)
            {
                case LantavoColorManagementColorSpace.Lab:
                    {
                        LantavoHistogramLab hist = new LantavoHistogramLab();
                        // For Lab, slot three holds L, one holds A and two holds B.
                        hist.LChannel.SetHistogramData(HistogramDataThree);
                        hist.AChannel.SetHistogramData(HistogramDataOne);
                        hist.BChannel.SetHistogramData(HistogramDataTwo);
                        return hist;
                    }

                case LantavoColorManagementColorSpace.Rgb:
                    {
                        LantavoHistogramRgb hist = new LantavoHistogramRgb();
                        // For RGB, slot three holds blue, one red and two green.
                        hist.BlueChannel.SetHistogramData(HistogramDataThree);
                        hist.RedChannel.SetHistogramData(HistogramDataOne);
                        hist.GreenChannel.SetHistogramData(HistogramDataTwo);
                        return hist;
                    }

                // Any other color space, including one left unset by the constructor, gives null
                // after tracing an error.
                default:
                    LantavoTracer.TraceError("Unsupported color space {0}", ColorSpace);
                    break;
            }

            return null;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcReplyHistogramFinished"/> class.
        /// </summary>
        /// <param name="histogram">The histogram.</param>
        /// <param name="success">if set to <c>true</c> [success].</param>
        /// <param name="logFile">The log file.</param>
        /// <param name="info">The info.</param>
        public LantavoIpcReplyHistogramFinished(LantavoHistogram histogram, bool success, string logFile, Guid info)
            : base(success, logFile, info)
        {
            // A null histogram throws; a histogram of an unknown type is accepted but leaves all
            // slots null.
            if (histogram == null)
            {
                throw new ArgumentNullException("histogram");
            }

            // The order of these checks does not matter, since a histogram is either RGB or Lab
            // here, and another type matches neither.
            if (histogram is LantavoHistogramRgb)
            {
                // RGB, so we have three channels, blue, red and green
                LantavoHistogramRgb rgbHist = histogram as LantavoHistogramRgb;
                // Changing this slot order also requires changing Histogram(), or channels come
                // back swapped.
                HistogramDataThree = rgbHist.BlueChannel.HistogramData;
                HistogramDataOne = rgbHist.RedChannel.HistogramData;
                HistogramDataTwo = rgbHist.GreenChannel.HistogramData;
                ColorSpace = LantavoColorManagementColorSpace.Rgb;
            }
            else
            {
                if (histogram is LantavoHistogramLab)
                {
                    LantavoHistogramLab labHist = histogram as LantavoHistogramLab;
                    HistogramDataThree = labHist.LChannel.HistogramData;
                    HistogramDataOne = labHist.AChannel.HistogramData;
                    HistogramDataTwo = labHist.BChannel.HistogramData;
                    ColorSpace = LantavoColorManagementColorSpace.Lab;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcReplyHistogramFinished"/> class
        /// when it is read from the pipe; the histogram data members are set afterwards.
        /// </summary>
        /// <param name="success">if set to <c>true</c> [success].</param>
        /// <param name="logFile">The log file.</param>
        /// <param name="info">The info.</param>
        [JsonConstructor]
        private LantavoIpcReplyHistogramFinished(bool success, string logFile, Guid info)
            : base(success, logFile, info)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // The format indices are shuffled so each label prints its own slot: {0} is slot
            // three, {1} slot one, {2} slot two and {3} the color space.
            return base.ToString() + LantavoNewToolsPortable.InvariantGuardedFormat(", ColorSpace={3}, HistogramDataOne={0}, HistogramDataTwo={1}, HistogramDataThree={2}", HistogramDataThree, HistogramDataOne, HistogramDataTwo, ColorSpace);
        }

        #endregion
    }
}
