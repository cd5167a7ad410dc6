/*
 * Names export formats with explicit values 1 to 3, so the default 0 matches none.
 */
namespace VelriTo.Forms
{
    public enum ExportType
    {
        Csv = 1,
        Text = 2,
        Html = 3
    }
}
