/*
 * JSON shape of restored transactions: a success flag plus one InAppTransactionDataJson per
 * transaction.
 */
using SA_JsonParserTool;

public class InAppRestoredTransactionDataListJson
{
	public bool IsSuccess;
	public InAppTransactionDataJson[] RestoredTransactions;
}
