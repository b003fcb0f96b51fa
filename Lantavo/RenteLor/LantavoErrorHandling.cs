namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// What the STI high level does after a device result: go on, retry after a pause, or give up.
  /// </summary>
  internal enum LantavoErrorHandling
  {
    NoError,
    Retry,
    Error
  }
}
