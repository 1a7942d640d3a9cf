using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace LORROTEC.Neural
{

  /// <summary>Binder of the binary formatter that reads a saved network state: it lets the formatter create
  /// only the network class, the types of its network library, lists of them and arrays of these or of numbers, and refuses any other type
  /// named in the file before an object of it is made.</summary>
  public class NetworkStateBinder : SerializationBinder
  {

    public NetworkStateBinder(Type networkType, Assembly library)
    {
      _networkType = networkType;
      _library = library;
    }

    private Type _networkType;

    private Assembly _library;

    public override Type BindToType(string assemblyName, string typeName)
    {
      Type type = Type.GetType(typeName + ", " + assemblyName);
      Type element = type;
      if (type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
        element = type.GetGenericArguments()[0];
      while (element != null && element.IsArray)
        element = element.GetElementType();
      if (element == null || (element != _networkType && element.Assembly != _library && !element.IsPrimitive))
        throw new SerializationException("Type " + typeName + " is not part of a saved network state.");
      return type;
    }

  }

}
