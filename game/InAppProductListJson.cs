/*
 * JSON shape of a product list: a success flag plus the available products.
 */
using SA_JsonParserTool;

public class InAppProductListJson   
{
	public bool IsSuccess;
	public InAppProductData[] AvailableProducts;
}
