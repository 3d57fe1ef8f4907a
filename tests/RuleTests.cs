using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Fact]
    public void WalletRefusesADeductionBeyondItAndTakesCredit()
    {
        PlayerPrefs.SetString(DataFile.Data_wallet, "100");
        Assert.False(DataFile.Deduction_wallet(101));
        Assert.Equal(100, DataFile.Get_Wallet());
        Assert.True(DataFile.Deduction_wallet(100));
        DataFile.Creditamount(25);
        Assert.Equal(25, DataFile.Get_Wallet());
    }

    [Fact]
    public void TwoKeyDictionaryIndexerAddsAnEmptyInnerDictionaryAndContainsKeyAddsNothing()
    {
        var table = new MultiKeyDictionary<string, int, string>();
        Assert.False(table.ContainsKey("a", 1));
        Assert.Empty(table);
        table["a"][1] = "one";
        Assert.True(table.ContainsKey("a", 1));
        Assert.False(table.ContainsKey("a", 2));
        Assert.Empty(table["b"]);
        Assert.Equal(new[] { "a", "b" }, new List<string>(table.Keys));
    }
}
