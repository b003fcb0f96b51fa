/*
 * Holds one operation record: an operation name, a target path, an optional source and a value.
 */
using System;

namespace DORRELOR.BoundaryContracts;

public class Operation
{
    public object? Value { get; set; }

    public string? From { get; set; }

    public string Path { get; set; } = String.Empty;

    public string Op { get; set; } = String.Empty;
}
