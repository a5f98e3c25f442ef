/*
 * Declares the handler signature for audit-change events carrying AuditEventArgs.
 */
namespace JALNENIA.Forms
{
    public delegate void AuditChanged(object sender, AuditEventArgs e);
}
