/*
 * Holds a store button's index and its price labels.
 */
using UnityEngine;

public class ItemButtonStore : MonoBehaviour
{
    public UILabel currencyLabel;
    public UILabel localPriceLabel;
    internal int index;

    public void setButton(int idx, string currency, string localPrice)
    {
        index = idx;
        // Null or empty strings leave the existing label text unchanged, so a button can be
        // updated in part.
        if (!string.IsNullOrEmpty(currency))
        {
            currencyLabel.text = currency;
        }
        if (!string.IsNullOrEmpty(localPrice))
        {
            localPriceLabel.text = localPrice;
        }
    }
}
