// Stand-in for the analytics service's plug-in (GoogleAnalyticsV4 with TransactionHitBuilder and
// ItemHitBuilder): no analytics server here; each hit is printed.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    static void Hit(string kind, string text) { Debug.Log("[stand-in] analytics " + kind + ": " + text); }

    public void StartSession() { Hit("session", "start"); }
    public void LogScreen(string title) { Hit("screen", title); }
    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Hit("event", eventCategory + "/" + eventAction + "/" + eventLabel + "/" + value);
    }
    public void LogTransaction(TransactionHitBuilder builder) { Hit("transaction", builder.ToString()); }
    public void LogItem(ItemHitBuilder builder) { Hit("item", builder.ToString()); }
}

public class TransactionHitBuilder
{
    string _id, _affiliation, _currency;
    double _revenue;
    public TransactionHitBuilder SetTransactionID(string id) { _id = id; return this; }
    public TransactionHitBuilder SetAffiliation(string affiliation) { _affiliation = affiliation; return this; }
    public TransactionHitBuilder SetRevenue(double revenue) { _revenue = revenue; return this; }
    public TransactionHitBuilder SetCurrencyCode(string code) { _currency = code; return this; }
    public override string ToString() { return _id + "/" + _affiliation + "/" + _revenue + "/" + _currency; }
}

public class ItemHitBuilder
{
    string _id, _name, _currency;
    double _price;
    public ItemHitBuilder SetTransactionID(string id) { _id = id; return this; }
    public ItemHitBuilder SetName(string name) { _name = name; return this; }
    public ItemHitBuilder SetPrice(double price) { _price = price; return this; }
    public ItemHitBuilder SetCurrencyCode(string code) { _currency = code; return this; }
    public override string ToString() { return _id + "/" + _name + "/" + _price + "/" + _currency; }
}
