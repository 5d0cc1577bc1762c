using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1-12: splash, ads, videos, purchases, prices, promo code, rate, share, quit, more games, social, coins.</summary>
public class AdsJobsTests : GameTest
{
    [Fact]
    public void Splash_ReadsTheSettings_PromotesAGame_AndGoesOnToTheMenu()
    {
        ToMenu();
        Assert.Equal("com.example.fighter2", AdsManager.Instance.currentPackageMoreGame);
        Assert.Equal(18, AdsManager.Instance.productIds.Length);
        Assert.Contains("Firebase event: login", Output);
        Assert.True(Named("MoreGameButton").activeSelf);
        Assert.Empty(Engine.Errors);
    }
}
