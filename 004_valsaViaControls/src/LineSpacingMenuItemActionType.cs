/*
 * Names line-spacing menu actions: set factor, more options, add/remove paragraph spacing.
 */
namespace valsaVia.Controls
{
	internal enum LineSpacingMenuItemActionType { SetLineSpacingFactor, MoreOptions, AddBeforeParagraphSpacing, RemoveBeforeParagraphSpacing, AddAfterParagraphSpacing, RemoveAfterParagraphSpacing }
}
