/// <summary>
/// The part of the annotation data handle that releases and replaces the native record.
/// </summary>
internal partial class AnnDataHandle
{
    /// <summary>
    /// Deletes the record, with the text it holds, only when this handle owns it; the pointer is
    /// cleared so a second call does nothing.
    /// </summary>
    private unsafe void FreePointer()
    {
        if (_bFree && _ptr != null)
        {
            Module1.DeleteAnnData(_ptr);
            _ptr = null;
        }
    }

    /// <summary>
    /// Releases the record held now, as FreePointer does, and leaves the handle empty so another
    /// record can be attached.
    /// </summary>
    public unsafe void Destroy()
    {
        FreePointer();
        _ptr = null;
    }

    /// <summary>
    /// Takes t, deleting a different record held before only when the free flag is on; attaching
    /// the held pointer again does nothing, and null detaches without deleting.
    /// </summary>
    public unsafe void Attach(CAnnDat* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                if (_bFree && _ptr != null)
                {
                    Module1.DeleteAnnData(_ptr);
                }
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }
}
