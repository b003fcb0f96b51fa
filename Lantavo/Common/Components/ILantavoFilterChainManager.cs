using De.Lantavo.Common.Model;

namespace De.Lantavo.Common.Components
{
  /// <summary>
  /// The manage of the filter chains 
  /// </summary>
  public interface ILantavoFilterChainManager
  {
    /// <summary>
    /// Enqueues the color picker calculation.
    /// </summary>
    /// <param name="jobArea">The job area.</param>
    /// <param name="rectangle">The rectangle.</param>
    /// <param name="finishCallback">The finish callback.</param>
    void EnqueueColorPickerCalculation(LantavoJobArea jobArea, LantavoRelativeRectangle rectangle, System.Action<LantavoHistogram, LantavoJobArea> finishCallback);

    /// <summary>
    /// Like the color picker calculation, but also takes the print quality setting for the Lab
    /// variant.
    /// </summary>
    void EnqueueLabColorPickerCalculation(LantavoJobArea jobArea, LantavoPrintQualitySetting printQualitySetting, LantavoRelativeRectangle rectangle, System.Action<LantavoHistogram, LantavoJobArea> finishCallback);

    /// <summary>
    /// Needs no rectangle; the callback gets the resulting histogram and the job area.
    /// </summary>
    void EnqueueAdaptiveBlackWhitePointCalculation(LantavoJobArea jobArea, System.Action<LantavoHistogram, LantavoJobArea> finishCallback);
  }
}
