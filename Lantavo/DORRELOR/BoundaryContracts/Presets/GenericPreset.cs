using DORRELOR.BoundaryContracts.Common;
using System;

namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>
    /// Base for every preset type, whose payload is the Setting property. The new() constraint lets
    /// Setting start as a fresh T, so a new preset never holds a null Setting unless one is
    /// assigned. IsVisible, IsActive, IsInUse and IsPrivate all start false, and Id and Order start
    /// at zero. LocalizationKey acts as the fallback text when DisplayName is empty. UserSid names
    /// the creator of a private preset.
    /// </summary>
    public abstract class GenericPreset<T> where T : new() {
        /// <summary>
        /// The id of the Preset
        /// </summary>
        /// <value>An id identifying the Preset </value>
        public int Id { get; set; }

        /// <summary>
        /// The content of the settings determined by Type
        /// </summary>
        /// <value>The content of the setting</value>
        public T Setting { get; set; } = new T();

        /// <summary>
        /// Name for an icon
        /// </summary>
        /// <value>The icon key.</value>
        public String IconKey { get; set; }

        /// <summary>
        /// The localized content. Used as Fallback if Displayname is empty.
        /// </summary>
        /// <value>The content of the settings</value>
        public String LocalizationKey { get; set; }

        /// <summary>
        /// Name of the setting which will be showed on the UI.
        /// </summary>
        ///<value>The name of the Setting</value>
        public String DisplayName { get; set; }

        /// <summary>
        /// A indicator to sort the grouped settings
        /// </summary>
        ///<value>An indicator to sort the grouped settings</value>
        public TagType TagType { get; set; }

        /// <summary>
        /// Indicates whether the preset should be shown on the UI
        /// </summary>
        /// <value><c>true</c> if [is visible]; otherwise, <c>false</c>.</value>
        public Boolean IsVisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is active].
        /// </summary>
        /// <value><c>true</c> if [is active]; otherwise, <c>false</c>.</value>
        public Boolean IsActive { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="GenericPreset{T}"/> is locked.
        /// </summary>
        /// <value><c>true</c> if locked; otherwise, <c>false</c>.</value>
        public Boolean IsInUse { get; set; }

        /// <summary>
        /// All Presets could be arranged in a custom order.
        /// </summary>
        /// <value>An identifier for a custom order</value>
       public int Order { get; set; }

        /// <summary>Gets or sets a value indicating whether [private mode].</summary>
        /// <value><c>true</c> if [private mode]; otherwise, <c>false</c>.</value>
        public Boolean IsPrivate { get; set; }

        /// <summary>Gets or sets the SID of the user who created the private preset.</summary>
        /// <value>SID of the preset creator.</value>
        public string UserSid { get; set; }
    }
}
