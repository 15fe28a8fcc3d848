/*
 * Shared keys under which the internal source dialogs register their OK, Cancel, Delete and Delete
 * All actions and later look them up.
 */
namespace Xsa.Presentation.Common.HkPanel.IO.Source
{
    public class InternalSourceDialogKeys
    {
        public const string Ok = "OK";
        public const string Cancel = "Cancel";
        public const string Delete = "Delete";
        public const string DeleteAll = "DeleteAll";
    }
}
