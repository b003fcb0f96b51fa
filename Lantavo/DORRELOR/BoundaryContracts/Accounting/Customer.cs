/*
 * Describes a customer by identifier, display name, number, contact and delivery address, which
 * all start as empty strings; the delivery date and password are optional and stay null until set.
 */
using System;

namespace DORRELOR.BoundaryContracts.Accounting
{
    public class Customer
    {
        public string Identifier { get; set; } = string.Empty;

        public string DisplayName { get; set; } = string.Empty;

        public string Number { get; set; } = string.Empty;

        public string Contact { get; set; } = string.Empty;

        public string DeliveryAddress { get; set; } = string.Empty;

        public DateTime? DeliveryDate { get; set; }

        public string? Password { get; set; }
    }
}
