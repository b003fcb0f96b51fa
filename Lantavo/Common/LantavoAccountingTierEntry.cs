/*
 * Models one accounting tier: a serializable list entry for a coverage band that applies either to
 * color printing or to one monochrome colorant. Each property setter raises PropertyChanged only
 * when the value actually changes. Equals, GetHashCode and CompareTo use only four fields: the
 * color flag, the colorant and the two coverage bounds. ConsolidateTiers and NeedsConsolidation
 * split a tier list into the same three groups: color, black monochrome and cyan monochrome. Each
 * group is sorted by maximum. ConsolidateTiers rewrites the bounds so they chain and adds a
 * default tier for any empty group, while NeedsConsolidation only checks whether such rewriting
 * would be required.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using De.Lantavo.Common.Model;

namespace De.Lantavo.Common
{
	[DataContract]
	public class LantavoAccountingTierEntry : LantavoListEntry<LantavoAccountingTierEntry, LantavoAccountingTierEntryIconKey>, IComparable<LantavoAccountingTierEntry>
	{
		/// <summary>
		/// When true, the tier joins the color group in consolidation whatever MonochromeColorant
		/// holds; CompareTo still compares the colorant for color tiers.
		/// </summary>
		private bool _isColor;
		[DataMember]
		public bool IsColor
		{
			get {
				return _isColor;
			}
			set {
				if (_isColor != value) {
					_isColor = value;
					OnPropertyChanged ("IsColor");
				}
			}
		}

		/// <summary>
		/// Defaults to black, so a new non-color tier falls into the black monochrome group during
		/// consolidation.
		/// </summary>
		private LantavoColorantColor _monochromeColorant = LantavoColorantColor.BlackColorant;
		[DataMember]
		public LantavoColorantColor MonochromeColorant
		{
			get {
				return _monochromeColorant;
			}

			set {
				if (_monochromeColorant != value) {
					_monochromeColorant = value;
					OnPropertyChanged ("MonochromeColorant");
				}
			}
		}

		private double _minimumCoverage;
		[DataMember]
		public double MinimumCoverage
		{
			get {
				return _minimumCoverage;
			}

			set {
				if (_minimumCoverage != value) {
					_minimumCoverage = value;
					OnPropertyChanged ("MinimumCoverage");
				}
			}
		}

		/// <summary>
		/// A new tier spans 0 to 1; ConsolidateTiers overwrites every minimum and the last maximum
		/// of each group.
		/// </summary>
		private double _maximumCoverage = 1;
		[DataMember]
		public double MaximumCoverage
		{
			get {
				return _maximumCoverage;
			}

			set {
				if (_maximumCoverage != value) {
					_maximumCoverage = value;
					OnPropertyChanged ("MaximumCoverage");
				}
			}
		}

		/// <summary>
		/// Base fields are checked first, with the id and IsActive skipped as the flags ask; the
		/// coverage bounds are then compared with exact double equality.
		/// </summary>
		public override bool ValueEquals (LantavoAccountingTierEntry other, bool ignoreId, bool ignoreIsActive)
		{
			if (!ValueEqualsBase (other, ignoreId, ignoreIsActive))
				return false;
			return IsColor == other.IsColor
				&& MonochromeColorant == other.MonochromeColorant
				&& MaximumCoverage == other.MaximumCoverage
				&& MinimumCoverage == other.MinimumCoverage;
		}

		/// <summary>
		/// Unlike ValueEquals, no base fields are compared, and a derived runtime type never
		/// matches this type.
		/// </summary>
		public override bool ContentEquals (LantavoAccountingTierEntry other)
		{
			if (other == null)
				return false;
			if (ReferenceEquals (this, other))
				return true;
			if(this.GetType() != other.GetType())
				return false;
			return IsColor == other.IsColor
				&& MonochromeColorant == other.MonochromeColorant
				&& MaximumCoverage == other.MaximumCoverage
				&& MinimumCoverage == other.MinimumCoverage;
		}

		/// <summary>
		/// If the base copy reports failure, no tier field is touched; each setter fires
		/// PropertyChanged only for fields whose value differs.
		/// </summary>
		public override bool CopyContentFrom (LantavoAccountingTierEntry sourceEntry, bool ignoreId)
		{
			if (!CopyContentFromBase (sourceEntry, ignoreId))
				return false;
			IsColor = sourceEntry.IsColor;
			MonochromeColorant = sourceEntry.MonochromeColorant;
			MaximumCoverage = sourceEntry.MaximumCoverage;
			MinimumCoverage = sourceEntry.MinimumCoverage;
			return true;
		}

		/// <summary>
		/// This will try to consolidate all tiers. For example if there is a monochrome and a cyan tier active it will be make sure the maximum of the monochrome is 100 and the cyan min is between 0 and 100.
		/// </summary>
		public static void ConsolidateTiers (List<LantavoAccountingTierEntry> tiers)
		{
			// An empty list is left empty, while a non-empty list that lacks a group gets a
			// default tier for it appended.
			if (tiers.Count == 0)
				return;

			// Sorting by maximum lets each tier's minimum become the previous tier's maximum.
			// Example: color tiers with maxima 50 and 20 sort to 20, 50; their minima become 0 and
			// 20, and the last maximum becomes 400, giving bands 0–20 and 20–400. Monochrome tiers
			// with any other colorant are in no group and stay unchanged.
			List<LantavoAccountingTierEntry> colorTiersList = tiers.Where (x => x.IsColor).OrderBy (y => y.MaximumCoverage).ToList ();
			List<LantavoAccountingTierEntry> monoTiersList = tiers.Where (x => !x.IsColor && x.MonochromeColorant == LantavoColorantColor.BlackColorant).OrderBy (y => y.MaximumCoverage).ToList ();
			List<LantavoAccountingTierEntry> cyanTiersList = tiers.Where (x => !x.IsColor && x.MonochromeColorant == LantavoColorantColor.CyanColorant).OrderBy (y => y.MaximumCoverage).ToList ();
			double min = 0;
			foreach (LantavoAccountingTierEntry tier in colorTiersList)
			{
				tier.MinimumCoverage = min;
				min = tier.MaximumCoverage;
			}
			// Defaults are appended to tiers, not to the group lists, which are separate copies,
			// so the earlier loops are unaffected.
			if (colorTiersList.Count != 0)
				colorTiersList.Last ().MaximumCoverage = 400;
			else
				tiers.Add (new LantavoAccountingTierEntry { MinimumCoverage = 0, MaximumCoverage = 400, IsColor = true, IsActive = true, IsVisible = true, TagType = LantavoTagType.SystemTag, DisplayName = "Color", LocalizationKey=string.Empty });

			min = 0;
			foreach (LantavoAccountingTierEntry tier in monoTiersList)
			{
				tier.MinimumCoverage = min;
				min = tier.MaximumCoverage;
			}
			if (monoTiersList.Count != 0)
				monoTiersList.Last ().MaximumCoverage = 100;
			else
				tiers.Add (new LantavoAccountingTierEntry { MinimumCoverage = 0, MaximumCoverage = 100, IsColor = false, MonochromeColorant = LantavoColorantColor.BlackColorant, IsActive = true, IsVisible = true, TagType = LantavoTagType.SystemTag, DisplayName = "Monochrome", LocalizationKey=string.Empty });

			min = 0;
			foreach (LantavoAccountingTierEntry tier in cyanTiersList)
			{
				tier.MinimumCoverage = min;
				min = tier.MaximumCoverage;
			}
			if (cyanTiersList.Count != 0)
				cyanTiersList.Last ().MaximumCoverage = 100;
			else
				tiers.Add (new LantavoAccountingTierEntry { MinimumCoverage = 0, MaximumCoverage = 100, IsColor = false, MonochromeColorant = LantavoColorantColor.CyanColorant, IsActive = true, IsVisible = true, TagType = LantavoTagType.SystemTag, DisplayName = "Cyan", LocalizationKey = string.Empty });
		}

		/// <summary>
		/// Mirrors ConsolidateTiers with the same grouping and sort. Returns true if any minimum
		/// fails to equal the previous maximum, if a group's last maximum is not its cap (400 for
		/// color, 100 otherwise), or if a group is empty. Comparisons are exact. An empty sequence
		/// returns false.
		/// </summary>
		public static bool NeedsConsolidation (IEnumerable<LantavoAccountingTierEntry> tiers)
		{
			bool IsConsolidated = true;
			if (tiers.Any ())
			{
				List<LantavoAccountingTierEntry> colorTiersList = tiers.Where (x => x.IsColor).OrderBy (y => y.MaximumCoverage).ToList ();
				List<LantavoAccountingTierEntry> monoTiersList = tiers.Where (x => x.IsColor == false && x.MonochromeColorant == LantavoColorantColor.BlackColorant).OrderBy (y => y.MaximumCoverage).ToList ();
				List<LantavoAccountingTierEntry> cyanTiersList = tiers.Where (x => x.IsColor == false && x.MonochromeColorant == LantavoColorantColor.CyanColorant).OrderBy (y => y.MaximumCoverage).ToList ();
				double min = 0;
				foreach (LantavoAccountingTierEntry tier in colorTiersList)
				{
					IsConsolidated &= (tier.MinimumCoverage == min);
					min = tier.MaximumCoverage;
				}
				if (colorTiersList.Count != 0)
					IsConsolidated &= colorTiersList.Last ().MaximumCoverage == 400;
				else
					IsConsolidated = false;

				min = 0;
				foreach (LantavoAccountingTierEntry tier in monoTiersList)
				{
					IsConsolidated &= (tier.MinimumCoverage == min);
					min = tier.MaximumCoverage;
				}
				if (monoTiersList.Count != 0)
					IsConsolidated &= monoTiersList.Last ().MaximumCoverage == 100;
				else
					IsConsolidated = false;

				min = 0;
				foreach (LantavoAccountingTierEntry tier in cyanTiersList)
				{
					IsConsolidated &= (tier.MinimumCoverage == min);
					min = tier.MaximumCoverage;
				}
				if (cyanTiersList.Count != 0)
					IsConsolidated &= cyanTiersList.Last ().MaximumCoverage == 100;
				else
					IsConsolidated = false;
			}
			return !IsConsolidated;
		}

		public override string ToString ()
		{
			// Invariant culture keeps the coverage numbers' decimal separator the same on every
			// machine.
			return string.Format (CultureInfo.InvariantCulture,"{0}, IsColor={1}, MonochromeColorant={2}, Minimum={3}, Maximum={4}", base.ToString (), IsColor, MonochromeColorant, MinimumCoverage, MaximumCoverage);
		}


		#region Equality operators
		/// <summary>
		/// Equality delegates to CompareTo, so entries that differ only in base fields such as id
		/// or name count as equal. An object of another type becomes null through the as cast,
		/// CompareTo then returns 1, and the result is false.
		/// </summary>
		public override bool Equals (object obj)
		{
			if (ReferenceEquals (this, obj))
			{
				return true;
			}

			if (obj == null)
				return false;

			return CompareTo (obj as LantavoAccountingTierEntry) == 0;
		}

		public override int GetHashCode ()
		{
			// Hashes the same four fields CompareTo compares, so entries that are Equals-equal
			// hash alike; unchecked lets the multiplications wrap instead of throwing.
			unchecked {
				int h = 17;
				h *= 31;
				h += IsColor.GetHashCode ();
				h *= 31;
				h += MonochromeColorant.GetHashCode ();
				h *= 31;
				h += MinimumCoverage.GetHashCode();
				h *= 31;
				h += MaximumCoverage.GetHashCode();
				return h;
			}
		}

		/// <summary>
		/// Orders color tiers before monochrome ones, then by colorant, then by maximum, then by
		/// minimum. Example: a color tier compared with a black tier returns -1 without looking at
		/// coverage.
		/// </summary>
		public int CompareTo (LantavoAccountingTierEntry other)
		{
			if (other == null)
				return 1;
			if (ReferenceEquals (this, other))
				return 0;

			if (IsColor == other.IsColor)
			{
				var oM = MonochromeColorant.CompareTo (other.MonochromeColorant);
				if (oM == 0)
				{
					if (MaximumCoverage == other.MaximumCoverage)
					{
						if (MinimumCoverage == other.MinimumCoverage)
						{
							return 0;
						}

						if (MinimumCoverage < other.MinimumCoverage)
							return -1;

						return 1;
					}

					if (MaximumCoverage < other.MaximumCoverage)
						return -1;

					return 1;
				}

				return oM;
			}

			if (IsColor)
				return -1;

			return 1;
		}

		public static bool operator == (LantavoAccountingTierEntry first, LantavoAccountingTierEntry second)
		{
			// Two nulls are equal by reference; exactly one null is unequal, and Equals is reached
			// only with both sides non-null.
			if (ReferenceEquals (first, second))
			{
				return true;
			}
			if (((object)first == null) || ((object)second == null))
			{
				return false;
			}

			return first.Equals (second);
		}

		public static bool operator != (LantavoAccountingTierEntry first, LantavoAccountingTierEntry second)
		{
			return !(first == second);
		}

		/// <summary>
		/// These operators call CompareTo on the left operand, so left must not be null; a null
		/// right sorts below any entry.
		/// </summary>
		public static bool operator < (LantavoAccountingTierEntry left, LantavoAccountingTierEntry right)
		{
			return left.CompareTo (right) < 0;
		}

		public static bool operator > (LantavoAccountingTierEntry left, LantavoAccountingTierEntry right)
		{
			return left.CompareTo (right) > 0;
		}

		public static bool operator <= (LantavoAccountingTierEntry left, LantavoAccountingTierEntry right)
		{
			return left.CompareTo (right) <= 0;
		}

		public static bool operator >= (LantavoAccountingTierEntry left, LantavoAccountingTierEntry right)
		{
			return left.CompareTo (right) >= 0;
		}


		#endregion

	}
}
