/// <summary>
/// The part of the CAttStatistic holder that frees the held object and takes another over.
/// </summary>
internal partial class AttStatisticPointer
{
    /// <summary>
    /// Deletes the held object only while this holder owns it, and clears the pointer so a second
    /// call does nothing.
    /// </summary>
    private unsafe void dbp()
    {
        if (this._bFree && this._ptr != null)
        {
            Module1.delete((void*)this._ptr);
            this._ptr = null;
        }
    }

    /// <summary>
    /// Takes t, deleting a different object held before whatever _bFree says; the held pointer
    /// again does nothing, and null only detaches.
    /// </summary>
    public unsafe void Attach(CAttStatistic* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                Module1.delete((void*)this._ptr);
                this._ptr = t;
            }
        }
        else
        {
            this.Detach();
        }
    }
}
