/*
 * Packs print objects into new print tasks, each one output row on a roll. Callers either set the
 * properties and call DoNest, which keeps the result for NestedPrintTasks, or call the static
 * PlacePrintObjects; both check their inputs and use the same placement routine. That routine
 * empties every input task's PrintObjects list, moves each object into an output task, sets its
 * PrintTask and Left/Top position, and asks CanNestTogether whether consecutive tasks may share a
 * row.
 */
using System;
using System.Collections.Generic;
using De.Lantavo.Common.Model;
using System.Linq;

namespace De.Lantavo.Common.Components
{
    public class LantavoNester
    {
        /// <summary>
        /// Holds the last DoNest result; it stays null until DoNest runs, so NestedPrintTasks
        /// returns null before then.
        /// </summary>
        private List<LantavoPrintTask> _nestedPrintTasks;

        public LantavoPrintSetting GlobalNestingSetting { get; set; }

        /// <summary>
        /// Added to each task's roll width before the fit check, so a positive value lets a row run
        /// slightly past the nominal width.
        /// </summary>
        public double RollWidthTolerance { get; set; }

        public IEnumerable<LantavoPrintTask> PrintTasksToNest { get; set; }

        public IReadOnlyList<LantavoPrintTask> NestedPrintTasks => _nestedPrintTasks;

        public void DoNest()
        {
            if (GlobalNestingSetting == null)
            {
                throw new InvalidOperationException(@"GlobalNestingSetting is null.");
            }
            if (PrintTasksToNest == null)
            {
                throw new InvalidOperationException(@"PrintTasksToNest is null.");
            }

            // Replaces any earlier result; placement empties the input tasks, so a second run over
            // the same task objects yields no rows.
            _nestedPrintTasks = SimplePlacePrintObjects(GlobalNestingSetting, PrintTasksToNest, RollWidthTolerance);
        }

        public static IReadOnlyList<LantavoPrintTask> PlacePrintObjects(IEnumerable<LantavoPrintTask> printTasks, LantavoPrintSetting globalNestSetting, double rollWidthTolerance)
        {
            if (printTasks == null)
            {
                throw new ArgumentNullException(nameof(printTasks));
            }
            if (globalNestSetting == null)
            {
                throw new ArgumentNullException(nameof(globalNestSetting));
            }

            return SimplePlacePrintObjects(globalNestSetting, printTasks, rollWidthTolerance);
        }

        /// <summary>
        /// Walks the tasks in order with a cursor (x, y) and the tallest height on the current line
        /// (maxHeight), opening a new output task when a task may not join or an object does not
        /// fit.
        /// </summary>
        private static List<LantavoPrintTask> SimplePlacePrintObjects(LantavoPrintSetting globalNestSetting, IEnumerable<LantavoPrintTask> printTasks, double rollWidthTolerance)
        {
            var resultPrintTasks = new List<LantavoPrintTask>();
            var currentRow = new LantavoPrintTask();
            var x = 0d;
            var y = 0d;
            var maxHeight = 0d;

            foreach (var printTask in printTasks)
            {
                if (printTask == null || printTask.PrintObjects.Count == 0) continue;

                // The first object's roll width and nesting size stand for the whole task; every
                // object in it is placed with this size.
                var printObject = printTask.PrintObjects.First();
                var rollWidth = printObject.RollWidth + rollWidthTolerance;
                var sizeForNesting = printObject.SizeForNesting;

                // In Row mode each object's own setting decides everything, including whether it
                // may share a row; otherwise the global setting applies.
                var nestingSetting = globalNestSetting.NestingMode == LantavoNestMode.Row ? printObject.PrintSetting : globalNestSetting;
                var maximumCount = nestingSetting.EffectiveMaximumCount;
                var maximumHeight = nestingSetting.EffectiveMaximumHeight;

                // Only MaximaRow lets a task continue the current row, and only if the row is
                // empty or CanNestTogether agrees; otherwise the row is flushed and the cursor
                // reset.
                var nestTogether = (nestingSetting.NestingMode == LantavoNestMode.MaximaRow &&
                                    (currentRow.PrintObjects.Count <= 0 || CanNestTogether(currentRow, printTask)));

                if (!nestTogether)
                {
                    if (currentRow.PrintObjects.Count > 0)
                    {
                        resultPrintTasks.Add(currentRow);
                        LantavoTracer.TraceDebug("Nesting: Created row with {0} objects",
                            currentRow.PrintObjects.Count);
                    }
                    currentRow = new LantavoPrintTask();
                    x = 0;
                    y = 0;
                    maxHeight = 0.0;
                }


                while (printTask.PrintObjects.Count > 0)
                {

                    var pObject = printTask.PrintObjects.First();
                    var numberOfPrintTaskSoFar = currentRow.PrintObjects.Count + 1;
                    var maximalHeightReached = maxHeight > 0 && maxHeight < sizeForNesting.Height;
                    var cellWidth = (sizeForNesting.Width + nestingSetting.NestingDistance) * pObject.AdditionalScaleFactorX;

                    // && binds tighter than ||, so the height limit counts only with
                    // maximalHeightReached. Example: roll 100, width 30, distance 5, scale 1 puts
                    // cells at x = 0, 35, 70; next x = 105 fails.
                    if (numberOfPrintTaskSoFar > maximumCount || x + sizeForNesting.Width > rollWidth || y + maxHeight > maximumHeight && maximalHeightReached)
                    {
                        // With SavePaperCut, an overflow still within the count and height limits
                        // starts a lower line in the same task; y advances by line height plus
                        // distance, scaled by AdditionalScaleFactorY.
                        if (nestingSetting.SavePaperCut && numberOfPrintTaskSoFar <= maximumCount && y + maxHeight + sizeForNesting.Height <= maximumHeight)
                        {
                            //Define new row
                            x = 0;
                            y += (maxHeight + nestingSetting.NestingDistance) * pObject.AdditionalScaleFactorY;
                            maxHeight = 0.0;
                        }
                        else if (currentRow.PrintObjects.Count > 0)
                        {
                            // When the row is still empty nothing is flushed, so an object that
                            // alone breaks the limits is placed anyway.
                            resultPrintTasks.Add(currentRow);
                            LantavoTracer.TraceDebug(
                                "Nesting: Split off {0} objects, {1} objects remaining in current print task",
                                currentRow.PrintObjects.Count, printTask.PrintObjects.Count);
                            currentRow = new LantavoPrintTask();
                            x = 0;
                            y = 0;
                            maxHeight = 0.0;
                        }
                    }

                    //Redefine max height for the current row
                    maxHeight = Math.Max(maxHeight, sizeForNesting.Height);

                    // The object leaves its source task, points at the row, and x then advances by
                    // width plus distance scaled by AdditionalScaleFactorX.
                    currentRow.PrintObjects.Add(printTask.PrintObjects.First());
                    printTask.PrintObjects.Remove(pObject);
                    pObject.PrintTask = currentRow;
                    pObject.PrintPosition.Left = x;
                    pObject.PrintPosition.Top = y;
                    LantavoTracer.TraceDebug("Nesting: Placed object at {0}/{1}", x, y);

                    //Move to next cell
                    x += cellWidth;
                }
            }

            // The loop closes a row only when something forces it, so the last one is flushed
            // here.
            if (currentRow.PrintObjects.Count > 0)
            {
                resultPrintTasks.Add(currentRow);
                LantavoTracer.TraceDebug("Nesting: Created row with {0} objects", currentRow.PrintObjects.Count);
            }

            LantavoTracer.TraceInfo("Nesting: Created {0} rows.", resultPrintTasks.Count);
            return resultPrintTasks;
        }

        /// <summary>
        /// Compares the first objects of row and task: roll widths via AlmostEquals with 0.01, the
        /// other fields for equality, and set numbers only when the task's print set is collated.
        /// </summary>
        private static bool CanNestTogether(LantavoPrintTask currentRow, LantavoPrintTask printTask)
        {
            var currentPrintObject = currentRow.PrintObjects.First();
            var testPrintObject = printTask.PrintObjects.First();

            return (currentPrintObject.RollWidth.AlmostEquals(testPrintObject.RollWidth, 0.01))
                   && currentPrintObject.MediaId == testPrintObject.MediaId
                   && currentPrintObject.MediaInfoVersionId == testPrintObject.MediaInfoVersionId
                   && currentPrintObject.PrintModeId == testPrintObject.PrintModeId
                   && currentPrintObject.PrintModeVersionId == testPrintObject.PrintModeVersionId
                   && currentPrintObject.ExitTray == testPrintObject.ExitTray
                   && currentPrintObject.UsedFeederIndex == testPrintObject.UsedFeederIndex
                   && currentPrintObject.RequestedFeederType == testPrintObject.RequestedFeederType
                   && currentPrintObject.FoldingProgram == testPrintObject.FoldingProgram
                   && currentPrintObject.MonochromeColorant == testPrintObject.MonochromeColorant
                   && currentPrintObject.MediaSizeId == testPrintObject.MediaSizeId
                   && currentPrintObject.PrintQualitySetting.ColorMode == testPrintObject.PrintQualitySetting.ColorMode
                   && (currentPrintObject.SetNumber == testPrintObject.SetNumber || !printTask.PrintSet.IsCollatedSet);
        }
    }
}
