/*
 * Shrinks an image row by row with a triangle filter, first along each row into an interim row of
 * destination width, then down the columns over buffered interim rows. Callers push every source
 * row in order through AddSourceRow, read ImageRowDestination whenever it returns true, and after
 * the last row call Finalize until it returns false. Both directions use ReductionFactor, so
 * height shrinks like width. The ring of interim rows and the destination row counter persist
 * between calls, so one instance serves one image.
 */
using System;

namespace De.Lantavo.RenteLor
{
    public class LantavoImageScaling
    {
        private readonly LantavoDorrelorColorMode _sourceColorMode;
        private readonly int _sourceWidth;
        /// <summary>
        /// One source row widened to three bytes per pixel, whatever the input colour mode.
        /// </summary>
        private readonly byte[] _sourceRowColor;

        /// <summary>
        /// Accumulators for the weighted sums of the three channels of the pixel being computed.
        /// </summary>
        private readonly double[] _outPixel = new double[3];

        private readonly byte[] _destinationRowColor;
        /// <summary>
        /// Ring of horizontally scaled rows indexed [row][column][channel]; rows are rotated in
        /// place rather than reallocated.
        /// </summary>
        private readonly byte[][][] _interimImageColor;

        private readonly int _interimRows;
        /// <summary>
        /// _interimRelativeRow is the slot the next source row goes to, _interimAbsoluteRow the
        /// count of rows added so far; their difference is the absolute index of slot 0.
        /// </summary>
        private int _interimRelativeRow = 0;
        private int _interimAbsoluteRow = 0;

        /// <summary>
        /// Absolute index of the next destination row; its centre lies at this index times
        /// ReductionFactor, measured in source rows.
        /// </summary>
        private int _destinationAbsoluteRow = 0;
        private readonly byte[] _destinationRowColorResult;

        public double ReductionFactor { get; }

        /// <summary>
        /// Copies the finished row into a second buffer so later work on _destinationRowColor does
        /// not alter it, but the same array is returned on every call and overwritten by the next
        /// one.
        /// </summary>
        public byte[] ImageRowDestination
        {
            get
            {
                Array.Copy(_destinationRowColor, _destinationRowColorResult, _destinationRowColorResult.Length);
                return _destinationRowColorResult;
            }
        }
        public int DestinationBytesPerLine { get; }
        public int DestinationWidth { get; }
        public double ScalingFactor => 1.0 / ReductionFactor;

        public LantavoImageScaling(LantavoDorrelorColorMode sourceColorMode, int sourceWidth, int destinationWidth)
        {
            if (sourceWidth <= 0) throw new ArgumentException("Value is equal or smaller 0", nameof(sourceWidth));
            if (destinationWidth <= 0) throw new ArgumentException("Value is equal or smaller 0", nameof(destinationWidth));
            if (destinationWidth > sourceWidth) throw new ArgumentException("Value is too large", nameof(destinationWidth));
            _sourceColorMode = sourceColorMode;
            _sourceWidth = sourceWidth;
            _sourceRowColor = new byte[sourceWidth * 3];

            // Maps the first and last pixels onto each other, e.g. 2481 source and 1241
            // destination pixels give 2480/1240 = 2.0; the value also serves as the filter radius.
            ReductionFactor = (sourceWidth - 1.0) / (destinationWidth - 1.0);

            DestinationWidth = destinationWidth;
            DestinationBytesPerLine = DestinationWidth * 3;
            _destinationRowColor = new byte[DestinationBytesPerLine];
            _destinationRowColorResult = new byte[DestinationBytesPerLine];


            // A vertical window spans 2×ReductionFactor rows plus its centre, e.g. 5 rows at
            // factor 2.
            _interimRows = (int)Math.Ceiling(2.0 * ReductionFactor) + 1;
            _interimImageColor = new byte[_interimRows][][];
            for (var row = 0; row < _interimRows; row++)
            {
                _interimImageColor[row] = new byte[DestinationWidth][];
                for (var column = 0; column < DestinationWidth; column++)
                {
                    _interimImageColor[row][column] = new byte[3];
                }
            }
        }

        public bool AddSourceRow(byte[] sourceRow)
        {
            if (sourceRow == null) throw new ArgumentNullException(nameof(sourceRow));

            var linebreak = false;

            int column = 0;

            byte value;

            switch (_sourceColorMode)
            {
                case LantavoDorrelorColorMode.BlackWhite:
                    // One bit per pixel, most significant bit first, in (width+7)/8 bytes; padding
                    // bits past the width are skipped by the column check.
                    for (int i = 0; i < (_sourceWidth + 7) / 8; i++)
                    {
                        var bits = sourceRow[i];

                        for (int shiftCount = 7; shiftCount >= 0; shiftCount--)
                        {
                            // A set bit becomes black (0x00), a clear bit white (0xFF).
                            value = ((bits & 1 << shiftCount) != 0) ? (byte)0x00 : (byte)0xFF;

                            if (column < _sourceWidth)
                            {
                                _sourceRowColor[column * 3 + 0] = value;
                                _sourceRowColor[column * 3 + 1] = value;
                                _sourceRowColor[column * 3 + 2] = value;
                                column++;
                            }
                        }
                    }

                    break;
                case LantavoDorrelorColorMode.Gray:
                    for (int i = 0; i < _sourceWidth; i++)
                    {
                        value = sourceRow[i];
                        _sourceRowColor[column * 3 + 0] = value;
                        _sourceRowColor[column * 3 + 1] = value;
                        _sourceRowColor[column * 3 + 2] = value;

                        column++;
                    }

                    break;
                case LantavoDorrelorColorMode.Color:
                    Array.Copy(sourceRow, _sourceRowColor, _sourceWidth * 3);
                    break;
            }


            // Loops over destination columns; source column s weighs ReductionFactor − |centre −
            // s|. At factor 2, column 3 has centre 6 and window 4..8, and only columns 5, 6, 7
            // keep positive weights 1, 2, 1, so total is 4.
            for (int destinationRow = 0; destinationRow < DestinationWidth; destinationRow++)
            {
                var centerLocation = destinationRow * ReductionFactor;

                var start = (int)Math.Ceiling(centerLocation - ReductionFactor);
                var end = (int)Math.Floor(centerLocation + ReductionFactor);

                var total = 0.0;
                Array.Clear(_outPixel, 0, 3);

                for (var sourceColumn = start; sourceColumn <= end; sourceColumn++)
                {
                    // Near the edges the window is clipped and the sum is divided by the remaining
                    // weight only, so edge pixels are not darkened.
                    if (sourceColumn < 0) continue;
                    if (sourceColumn >= _sourceWidth) break;
                    var prod = ReductionFactor - Math.Abs(centerLocation - sourceColumn);
                    if (prod <= 0.0) continue;
                    if (prod > ReductionFactor) continue;

                    total += prod;

                    _outPixel[0] += _sourceRowColor[sourceColumn * 3 + 0] * prod;
                    _outPixel[1] += _sourceRowColor[sourceColumn * 3 + 1] * prod;
                    _outPixel[2] += _sourceRowColor[sourceColumn * 3 + 2] * prod;
                }

                _interimImageColor[_interimRelativeRow][destinationRow][0] = (byte)Math.Round(_outPixel[0] / total);
                _interimImageColor[_interimRelativeRow][destinationRow][1] = (byte)Math.Round(_outPixel[1] / total);
                _interimImageColor[_interimRelativeRow][destinationRow][2] = (byte)Math.Round(_outPixel[2] / total);
            }

            // Destination row d is complete once absolute row ceil((d+1)×factor) has arrived,
            // because only rows below (d+1)×factor carry positive weight. The row just stored is
            // that row or later and weighs nothing, so the break at _interimRelativeRow leaves it
            // out. At factor 2, row 0 is emitted when the third source row is added.
            if (Math.Ceiling((_destinationAbsoluteRow + 1) * ReductionFactor) <= _interimAbsoluteRow)
            {
                var _firstInterimRow = _interimAbsoluteRow - _interimRelativeRow;

                // Converts the destination centre from an absolute row index to a ring slot index.
                var centerLocation = _destinationAbsoluteRow * ReductionFactor - _firstInterimRow;

                var start = (int)Math.Ceiling(centerLocation - ReductionFactor);
                var end = (int)Math.Floor(centerLocation + ReductionFactor);

                for (var destinationRow = 0; destinationRow < DestinationWidth; destinationRow++)
                {
                    var total = 0.0;
                    Array.Clear(_outPixel, 0, 3);

                    for (var interimRow = start; interimRow <= end; interimRow++)
                    {
                        if (interimRow < 0) continue;
                        if (interimRow >= _interimRelativeRow) break;
                        var prod = ReductionFactor - Math.Abs(centerLocation - interimRow);
                        if (prod <= 0.0) continue;
                        if (prod > ReductionFactor) continue;

                        total += prod;
                        _outPixel[0] += _interimImageColor[interimRow][destinationRow][0] * prod;
                        _outPixel[1] += _interimImageColor[interimRow][destinationRow][1] * prod;
                        _outPixel[2] += _interimImageColor[interimRow][destinationRow][2] * prod;
                    }

                    _destinationRowColor[3 * destinationRow] = (byte)Math.Round(_outPixel[0] / total);
                    _destinationRowColor[3 * destinationRow + 1] = (byte)Math.Round(_outPixel[1] / total);
                    _destinationRowColor[3 * destinationRow + 2] = (byte)Math.Round(_outPixel[2] / total);
                }

                _destinationAbsoluteRow++;
                linebreak = true;
            }

            _interimRelativeRow++;
            _interimAbsoluteRow++;

            // When the ring is full the oldest row drops out: slots move down by one and its array
            // is reused as the last slot, keeping slots in source order.
            if (_interimRelativeRow >= _interimRows)
            {
                var temp = _interimImageColor[0];
                for (int i = 1; i < _interimRows; i++)
                {
                    _interimImageColor[i - 1] = _interimImageColor[i];
                }

                _interimImageColor[_interimRows - 1] = temp;
                _interimRelativeRow--;
            }

            return linebreak;
        }

        /// <summary>
        /// Produces the next destination row whose centre ceil(d×factor) lies before the number of
        /// rows received, using only the rows present. Example: 5 source rows at factor 2 yield
        /// rows 0 and 1 from AddSourceRow; here row 2 (centre 4) uses source rows 3 and 4 with
        /// weights 1 and 2, and the next call finds ceil(6) not below 5 and returns false.
        /// </summary>
        public bool Finalize()
        {
            var lastline = false;

            if (Math.Ceiling(_destinationAbsoluteRow * ReductionFactor) < _interimAbsoluteRow)
            {
                var firstInterimRow = _interimAbsoluteRow - _interimRelativeRow;

                var centerLocation = _destinationAbsoluteRow * ReductionFactor - firstInterimRow;

                var start = (int)Math.Ceiling(centerLocation - ReductionFactor);
                var end = (int)Math.Floor(centerLocation + ReductionFactor);

                for (var destinationRow = 0; destinationRow < DestinationWidth; destinationRow++)
                {
                    var total = 0.0;
                    Array.Clear(_outPixel, 0, 3);

                    for (var value = start; value <= end; value++)
                    {
                        if (value < 0) continue;
                        // After AddSourceRow's increment the newest stored row is slot
                        // _interimRelativeRow − 1, so this bound takes every row received.
                        if (value >= _interimRelativeRow) break;
                        var prod = ReductionFactor - Math.Abs(centerLocation - value);
                        if (prod <= 0.0) continue;
                        if (prod > ReductionFactor) continue;

                        total += prod;
                        _outPixel[0] += _interimImageColor[value][destinationRow][0] * prod;
                        _outPixel[1] += _interimImageColor[value][destinationRow][1] * prod;
                        _outPixel[2] += _interimImageColor[value][destinationRow][2] * prod;
                    }

                    _destinationRowColor[3 * destinationRow] = (byte)Math.Round(_outPixel[0] / total);
                    _destinationRowColor[3 * destinationRow + 1] = (byte)Math.Round(_outPixel[1] / total);
                    _destinationRowColor[3 * destinationRow + 2] = (byte)Math.Round(_outPixel[2] / total);
                }

                _destinationAbsoluteRow++;
                lastline = true;
            }

            return lastline;
        }

    }
}
