/*
 * Checks what the HUD shows: hearts, resource bars, the boss bar built on its own after
 * Engine.Reset, the dropdown sample's text, and the sound button's mute state and label.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests
{
    [Fact]
    public void HeartsFollowHealthAndMaxHealth()
    {
        var play = new Play("Archer");
        Assert.Contains("hearts: 5/5", play.Run("status"));
        Play.Hero.AddStat(StatsEnum.Health, -2);
        Play.Hero.AddStat(StatsEnum.MaxHealth, 2);
        Assert.Contains("hearts: 3/7", play.Run("status"));
        // Max falls to 4 and health 3 stays under it, so only the max changes; it is read after
        // one frame.
        Play.Hero.AddStat(StatsEnum.MaxHealth, -3);
        Assert.Contains("hearts: 3/4", play.Run("frames 1", "status"));
    }

    [Fact]
    public void ResourceBarShowsOnlyRegeneratingResourcesAndFollowsThem()
    {
        var play = new Play("Archer");
        // Archer has no regenerating resource, so the bar and both fills are hidden.
        Assert.Contains("bars: BarBackground=hidden ManaFill=hidden FireFill=hidden", play.Run("status"));

        play = new Play("Dragon");
        // Cancels the 5 fire a second the Dragon regains, so the fill after the shot shows only
        // what was spent.
        Play.Hero.AddRegen(RegenEnum.Fire, -5);
        play.Run("press UpArrow", "frames 100");
        Assert.Contains("bars: BarBackground=1.00 ManaFill=hidden FireFill=0.80", play.Run("status"));
    }

    [Fact]
    public void BossBarFallsWithDamageWithinItsBounds()
    {
        Engine.Reset();
        var bar = new GameObject("BossBar").AddComponent<BossBar>();
        Image fill = bar.gameObject.AddComponent<Image>();
        Build.Set(bar, "healthBarFill", fill);
        fill.fillAmount = 0f;
        // One step fills the bar to 1 whatever it held before.
        Engine.Step();
        Assert.Equal(1f, fill.fillAmount);
        bar.TakeDamage(30);
        // 30 of 100 health leaves 0.7; negative damage heals but never past 1, and damage past the
        // total stops at 0.
        Assert.Equal(0.7f, fill.fillAmount, 3);
        bar.TakeDamage(-100);
        Assert.Equal(1f, fill.fillAmount);
        bar.TakeDamage(150);
        Assert.Equal(0f, fill.fillAmount);
    }

    [Fact]
    public void DropdownSampleShowsTheSelectionsOrTheError()
    {
        Engine.Reset();
        var sample = new GameObject("Dropdowns").AddComponent<DropdownSample>();
        var text = sample.gameObject.AddComponent<TextMeshProUGUI>();
        var without = new GameObject("Without").AddComponent<TMP_Dropdown>();
        var with = new GameObject("With").AddComponent<TMP_Dropdown>();
        Build.Set(sample, "text", text);
        Build.Set(sample, "dropdownWithoutPlaceholder", without);
        Build.Set(sample, "dropdownWithPlaceholder", with);
        (without.value, with.value) = (2, 1);
        sample.OnButtonClick();
        Assert.Equal("Selected values:\n2 - 1", text.text);
        // A value of -1 on the dropdown with a placeholder reads as no selection and shows the
        // error.
        with.value = -1;
        sample.OnButtonClick();
        Assert.Equal("Error: Please make a selection", text.text);
    }

    [Fact]
    public void SoundButtonsToggleMuteAndLabel()
    {
        var play = new Play();
        Assert.Contains("music: MenuMusic, mute on, button \"Mute\"", play.Run("click Sonido", "status"));
        play = new Play("Archer");
        Assert.Contains("music: GameMusic, mute on, button \"Mute\"", play.Run("click Sonido", "status"));
        Assert.Contains("music: GameMusic, mute off, button \"Sonido\"", play.Run("click Sonido", "status"));
    }
}
