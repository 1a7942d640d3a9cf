namespace LORROTEC.Lib
{

  /// <summary>Base of data transfer objects that carry the state of objects of type BaseType to and from
  /// files. A null object is stored as the null flag; restoring an object that is null creates one of
  /// type DestinationType.</summary>
  public abstract class SerializationDtoBase<DestinationType, BaseType>
    where DestinationType : BaseType
  {

    /// <summary>True when the stored object was null.</summary>
    public bool IsNull { get; set; }

    /// <summary>Creates a new object into which the state can be restored.</summary>
    public abstract DestinationType CreateObject();

    /// <summary>Copies the state of obj into this DTO.</summary>
    protected abstract void CopyFromPlain(BaseType obj);

    /// <summary>Copies the state of this DTO into obj (which is not null unless the stored object was null).</summary>
    protected abstract void CopyToPlain(ref BaseType obj);

    public virtual void CopyFrom(BaseType obj)
    {
      CopyFromPlain(obj);
    }

    /// <summary>Copies the stored state into obj, creating it first when it is null.</summary>
    public virtual void CopyTo(ref BaseType obj)
    {
      if (obj == null && !GetNull())
        obj = CreateObject();
      CopyToPlain(ref obj);
    }

    protected bool GetNull()
    {
      return IsNull;
    }

    protected void SetNull(bool isNull)
    {
      IsNull = isNull;
    }

  }

}
