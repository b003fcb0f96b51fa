namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Takes over the values of another object.
    /// </summary>
    /// <typeparam name="T">The type of the other object.</typeparam>
    public interface ILantavoValueEqualizable<in T>
    {
        /// <summary>
        /// Sets the values of this object to those of the other object.
        /// </summary>
        /// <param name="other">The other object.</param>
        /// <param name="actionWhenRemoved">Called for each contained object that is removed.</param>
        void ValueEqualizeTo(T other, Action<object> actionWhenRemoved);
    }
}
