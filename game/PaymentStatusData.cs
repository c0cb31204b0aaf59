/*
 * Mutable pair of a product id and an in-progress flag. Both start as an empty string and false,
 * not null, so reading them right after construction is well defined.
 */
using System.Xml.Serialization;
using UnityEngine;

public class PaymentStatusData
{
    private string _productIdentifier;
    private bool _paymentInProgress;

    public PaymentStatusData()
    {
        this._productIdentifier = string.Empty;
        this._paymentInProgress = false;
    }

    public string ProductIdentifier
    {
        get
        {
            return this._productIdentifier;
        }

        set
        {
            this._productIdentifier = value;
        }
    }

    public bool PaymentInProgress
    {
        get
        {
            return this._paymentInProgress;
        }

        set
        {
            this._paymentInProgress = value;
        }
    }
}
