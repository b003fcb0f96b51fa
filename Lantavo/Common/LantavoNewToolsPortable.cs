using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace De.Lantavo.Common
{
    /// <summary>
    /// Small tools that need nothing but the base library: event raising, formatting, reflection, the stored password encoding and unit conversions.
    /// </summary>
    public static class LantavoNewToolsPortable
    {
        #region Fields

        /// <summary>
        /// The bytes the stored passwords are combined with. Changing them makes stored passwords unreadable.
        /// </summary>
        private static readonly byte[] _simpleEncryptionMask = Encoding.UTF8.GetBytes("De.Lantavo.Common.SimpleEncrypt");

        #endregion // Fields

        #region Events

        /// <summary>
        /// Raises an event, when it has subscribers.
        /// </summary>
        /// <typeparam name="TEventArgs">The type of the event data.</typeparam>
        /// <param name="handler">The event handler, may be null.</param>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        public static void Raise<TEventArgs>(this EventHandler<TEventArgs> handler, object sender, TEventArgs e)
        {
            handler?.Invoke(sender, e);
        }

        /// <summary>
        /// Raises an event, when it has subscribers.
        /// </summary>
        /// <param name="handler">The event handler, may be null.</param>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        public static void Raise(this EventHandler handler, object sender, EventArgs e)
        {
            handler?.Invoke(sender, e);
        }

        /// <summary>
        /// Raises a property changed event, when it has subscribers.
        /// </summary>
        /// <param name="handler">The event handler, may be null.</param>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        public static void Raise(this PropertyChangedEventHandler handler, object sender, PropertyChangedEventArgs e)
        {
            handler?.Invoke(sender, e);
        }

        #endregion // Events

        #region Formatting

        /// <summary>
        /// Formats a string with the invariant culture.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">The objects to format.</param>
        /// <returns>The formatted string.</returns>
        /// <exception cref="FormatException">The format does not fit the arguments.</exception>
        public static string InvariantFormat(string format, params object[] args)
        {
            return string.Format(CultureInfo.InvariantCulture, format, args);
        }

        /// <summary>
        /// Formats a string with the invariant culture and never throws: when the format does not fit the arguments,
        /// the format and the arguments are returned side by side.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">The objects to format.</param>
        /// <returns>The formatted string.</returns>
        public static string InvariantGuardedFormat(string format, params object[] args)
        {
            return GuardedFormat(CultureInfo.InvariantCulture, format, args);
        }

        /// <summary>
        /// Formats the message of an exception with the current culture; never throws.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">The objects to format.</param>
        /// <returns>The formatted message.</returns>
        public static string ExceptionFormat(this string format, params object[] args)
        {
            return GuardedFormat(CultureInfo.CurrentCulture, format, args);
        }

        /// <summary>
        /// Gets the message and the type of an exception in one line.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <returns>The message followed by the type name.</returns>
        public static string MessageAndType(this Exception exception)
        {
            return exception == null ? string.Empty : exception.Message + " (" + exception.GetType().FullName + ")";
        }

        private static string GuardedFormat(IFormatProvider provider, string format, object[] args)
        {
            if (format == null)
            {
                return args == null ? string.Empty : string.Join(", ", args);
            }
            if (args == null || args.Length == 0)
            {
                return format;
            }
            try
            {
                return string.Format(provider, format, args);
            }
            catch (FormatException)
            {
                return format + " [" + string.Join(", ", args) + "]";
            }
        }

        #endregion // Formatting

        #region Reflection

        /// <summary>
        /// Reads a value through a dotted path of fields and properties, public or not.
        /// </summary>
        /// <param name="source">The object to start at.</param>
        /// <param name="memberPath">The member names, separated by dots, e.g. "_printObject.JobId".</param>
        /// <returns>The value, or null when a member is missing or a step gives null.</returns>
        public static object ReflectionGetValueObject(object source, string memberPath)
        {
            var current = source;
            foreach (var memberName in (memberPath ?? string.Empty).Split('.'))
            {
                if (current == null)
                {
                    return null;
                }
                current = GetMemberValue(current, memberName);
            }
            return current;
        }

        private static object GetMemberValue(object source, string memberName)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var type = source.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(memberName, flags | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return field.GetValue(source);
                }
                var property = type.GetProperty(memberName, flags | BindingFlags.DeclaredOnly);
                if (property != null && property.GetIndexParameters().Length == 0)
                {
                    return property.GetValue(source);
                }
            }
            return null;
        }

        #endregion // Reflection

        #region Stored passwords

        /// <summary>
        /// Encodes a password for storing in a settings file, so that it is not stored as plain text.
        /// </summary>
        /// <param name="plainText">The password.</param>
        /// <returns>The encoded password; null stays null.</returns>
        public static string SimpleEncrypt(string plainText)
        {
            if (plainText == null)
            {
                return null;
            }
            return Convert.ToBase64String(ApplyMask(Encoding.UTF8.GetBytes(plainText)));
        }

        /// <summary>
        /// Decodes a password stored by <see cref="SimpleEncrypt(string)"/>.
        /// </summary>
        /// <param name="encryptedText">The encoded password.</param>
        /// <returns>The password; null stays null.</returns>
        /// <exception cref="FormatException">The text was not made by <see cref="SimpleEncrypt(string)"/>.</exception>
        public static string SimpleDecrypt(string encryptedText)
        {
            if (encryptedText == null)
            {
                return null;
            }
            return Encoding.UTF8.GetString(ApplyMask(Convert.FromBase64String(encryptedText)));
        }

        private static byte[] ApplyMask(byte[] data)
        {
            for (var i = 0; i < data.Length; i++)
            {
                data[i] ^= _simpleEncryptionMask[i % _simpleEncryptionMask.Length];
            }
            return data;
        }

        #endregion // Stored passwords

        #region Objects and numbers

        /// <summary>
        /// Disposes an object when it implements <see cref="IDisposable"/>.
        /// </summary>
        /// <param name="value">The object, may be null.</param>
        public static void DisposeIfDisposable(this object value)
        {
            (value as IDisposable)?.Dispose();
        }

        /// <summary>
        /// Converts a number of pixels to millimeters.
        /// </summary>
        /// <param name="pixel">The number of pixels.</param>
        /// <param name="resolution">The resolution in dpi.</param>
        /// <returns>The length in mm.</returns>
        public static double FromPixelToMillimeter(this long pixel, double resolution)
        {
            return pixel * 25.4 / resolution;
        }

        /// <summary>
        /// Compares two values with a tolerance.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="other">The value to compare with.</param>
        /// <param name="tolerance">The largest difference that counts as equal.</param>
        /// <returns>true when the values differ by no more than the tolerance.</returns>
        public static bool AlmostEquals(this double value, double other, double tolerance)
        {
            return Math.Abs(value - other) <= tolerance;
        }

        /// <summary>
        /// Tells whether the job types share any flag with the given ones.
        /// </summary>
        /// <param name="value">The job types.</param>
        /// <param name="flags">The job types to look for.</param>
        /// <returns>true when any of <paramref name="flags"/> is set in <paramref name="value"/>.</returns>
        public static bool HasAny(this De.Lantavo.Common.Model.LantavoJobTypes value, De.Lantavo.Common.Model.LantavoJobTypes flags)
        {
            return (value & flags) != 0;
        }

        #endregion // Objects and numbers
    }
}
