/*
 * Defines two small holders, one for a button category and one for an extended button, and each
 * pairs a Guid ID with a name.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace valsaVia.Interface {
  public class ExtendedButtonCategoryInfo {
    /// <summary>
    /// Stores the ID and name as given, with no validation, so keeping IDs unique is up to the code
    /// that creates these objects.
    /// </summary>
    public ExtendedButtonCategoryInfo(Guid id, string name)
    {
      _id = id;
      _name = name;
    }
    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        _name = value;
      }
    }

    public System.Guid ID
    {
      get
      {
        return _id;
      }
      set
      {
        _id = value;
      }
    }
    private string _name;
    private Guid _id;
  }
  /// <summary>
  /// ExtenedButton stands for a custom button in the Surface System.
  /// </summary>
  public class ExtendedButtonInfo
  {
    /// <summary>
    /// Has the same shape as the category holder but is a separate type, so passing one where the
    /// other is expected does not compile.
    /// </summary>
    public ExtendedButtonInfo(Guid id, string name)
    {
      _id = id;
      _name = name;
    }
    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        _name = value;
      }
    }

    public System.Guid ID
    {
      get
      {
        return _id;
      }
      set
      {
        _id = value;
      }
    }
    private string _name;
    private Guid _id;
  }
}
