// The page only constructs it.
public class ExcelFile
{
}
