/*
 * JSON shape of a restore result: a success flag plus the restored product identifiers.
 */
using SA_JsonParserTool;

public   class InAppRestoredProductsJson
{
	public bool IsSuccess;
	public string[] RestoredProducts;
}
