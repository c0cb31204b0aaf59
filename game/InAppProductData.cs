/*
 * Value struct for one store product: title and description text, a double price, the price locale
 * and an identifier.
 */
using UnityEngine;

public struct InAppProductData{
    public string LocalizedDescription;
    public string LocalizedTitle;
    public double Price;
    public string PriceLocale;
    public string ProductIdentifier;
}
