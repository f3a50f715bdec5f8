// Stand-in for the gift-code server and its client: no server here. The good codes come from the
// environment variable GIFT_CODES (comma-separated); a used code is kept in PlayerPrefs. Answers
// as the server does: 210001 redeemed, 210002 already used, 210003 unknown code.
using System;
using UnityEngine;

public class ServerUtil
{
    public static readonly ServerUtil self = new ServerUtil();

    public void ConsumeGift(string code)
    {
        string codes = Environment.GetEnvironmentVariable("GIFT_CODES") ?? "";
        string usedKey = "GiftCodeUsed " + code;
        string result = "210003";
        if (code != "" && Array.IndexOf(codes.Split(','), code) >= 0)
        {
            result = PlayerPrefs.HasKey(usedKey) ? "210002" : "210001";
            PlayerPrefs.SetString(usedKey, "used");
        }
        Debug.Log("gift server: " + code + ": " + result);
        GiftPanel.self.OnRedeemOver(result);
    }
}
