using System;

namespace De.Lantavo.Printer.OpenApi {
	/// <summary>
	/// Helper class, encapsulates a ID, a display name and a bidirectional driver's handle.
	/// </summary>
	internal class LantavoOpenApiBidiHandle : ILantavoBidiHandle {
		/// <summary>
		/// Creates a new instance of this class.
		/// </summary>
		/// <param name="displayName">The display name for this bidi handle.</param>
		/// <param name="openApiHandle">The OpenAPI handle that has to used in calls to the driver's layer.</param>
		public LantavoOpenApiBidiHandle(string displayName, UIntPtr openApiHandle) {
			// A new Guid per instance gives each handle its own identity, so two handles wrapping
			// the same native handle and name still differ.
			this.Id = Guid.NewGuid();
			this.DisplayName = displayName;
			this.OpenApiHandle = openApiHandle;
		}

		/// <summary>
		/// Gets the ID of this bidirectional handle.
		/// </summary>
		public Guid Id { get; private set; }

		/// <summary>
		/// Gets the display name for this bidi handle.
		/// </summary>
		public string DisplayName { get; private set; }

		/// <summary>
		/// Gets the OpenAPI handle that has to used in calls to the driver's layer.
		/// </summary>
		public UIntPtr OpenApiHandle { get; private set; }

		#region Overrides of Object

		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <param name="obj">The object to compare with the current object.</param>
		public override bool Equals(object obj) {
			if (obj != null) {
				LantavoOpenApiBidiHandle other = obj as LantavoOpenApiBidiHandle;
				// Equality rests only on Id; display name and native handle are ignored, and a
				// subclass instance with the same Id also counts as equal.
				if ((other != null) && this.Id.Equals(other.Id)) {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// </summary>
		public override int GetHashCode() {
			// Hashes the same Id that Equals compares, keeping dictionary and set lookups
			// consistent.
			return this.Id.GetHashCode();
		}

		#endregion
	}
}
