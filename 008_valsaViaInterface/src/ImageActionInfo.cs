namespace valsaVia.Interface
{
  /// <summary>
  /// Contains the some data useful for performing an action on the image.
  /// </summary>
  public class ImageActionInfo
  {
    public ImageActionInfo()
    {
    }

    /// <summary>
    /// SubActionType stays None with this constructor.
    /// </summary>
    public ImageActionInfo(ImageActionType action, CustomToolItem customToolItem)
    {
    _action = action;
    _customToolItem = customToolItem;
    }

    /// <summary>
    /// Gets or sets the action type.
    /// </summary>
    public ImageActionType ActionType
    {
      get
      {
        return _action;
      }
      set
      {
        _action = value;
      }
    }

    /// <summary>
    /// Gets or sets the subaction type.
    /// </summary>
    public SubActionType SubActionType
    {
      get
      {
        return _subAction;
      }
      set
      {
        _subAction = value;
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="CustomToolItem"/> for this action.
    /// </summary>
    public CustomToolItem CustomToolItem
    {
      get
      {
        return _customToolItem;
      }
      set
      {
        _customToolItem = value;
      }
    }

    public void CopyFrom(ImageActionInfo data)
    {
      if (data != null)
      {
        this.ActionType = data.ActionType;
        // The tool item is shared by reference, not cloned, so edits to it show in both objects.
        this.CustomToolItem = data.CustomToolItem;
        this.SubActionType = data.SubActionType;
      }
    }

    /// <summary>
    /// Sets both action types to None and drops the tool item reference.
    /// </summary>
    public void Clear()
    {
      _action = ImageActionType.None;
      _customToolItem = null;
      _subAction = valsaVia.Interface.SubActionType.None;
    }
    #region Private
    private CustomToolItem _customToolItem;
    private ImageActionType _action = ImageActionType.None;
    private SubActionType _subAction = valsaVia.Interface.SubActionType.None;
    #endregion
  }
}
