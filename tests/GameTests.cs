/*
 * Checks the platform constants and package ordering, then drives the built scene through button
 * clicks: spins and auto-spins, the sticky buff's hold on the secondary UI, double or nothing, the
 * out-of-credits and purchase dialogs, and the help page. The scene tests read the player through
 * Player and expect it to start with 10,000 credits and no experience.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

public class PlatformConstantsTests {
	[Fact]
	public void GetConfigMatchesTheExactType() {
		Assert.Equal("FLURRY_KEY", PlatformConstants.GetConfig<FlurryConfig>().Key);
		Assert.Null(PlatformConstants.GetConfig<AdConfig>());
		Assert.Null(PlatformConstants.GetConfig<TapjoyConfig>());
	}

	[Fact]
	public void PackagesOfOneVariantSortByButtonIndex() {
		List<PurchasePackage> packages = new List<PurchasePackage> {
			new PurchasePackage("c", 0, 0, 0, 0, 2),
			new PurchasePackage("a", 0, 0, 0, 0, 0),
			new PurchasePackage("other", 0, 0, 0, 0, 1) { ExperimentVariant = 1 },
			new PurchasePackage("b", 0, 0, 0, 0, 1)
		};
		// "other" has variant 1 and is dropped; the rest come out in ButtonIndex order 0, 1, 2,
		// giving a, b, c.
		Assert.Equal(new[] { "a", "b", "c" }, packages.GetPackagesWithExperimentVariant(0).Select(p => p.ProductName));
		Assert.Equal(6, PlatformConstants.GetPackageNames().Length);
	}
}

public class IdleGameStateTests : SceneTest {
	private readonly SlotMachine machine;

	/// <summary>
	/// One symbol, so every spin is three alike.
	/// </summary>
	public IdleGameStateTests() {
		machine = Host.Machine;
		// With one symbol and a bet of 100, each spin pays 100 × 5 = 500.
		machine.Config = new SlotConfig(new MemoryStream(Encoding.UTF8.GetBytes(
			"{\"Name\":\"Egypt\",\"BetResource\":\"Credits\",\"Bet\":100,\"Symbols\":[{\"Name\":\"Eye\",\"Pays\":5}]}")));
		// Ends the startup state before replacing the state machine, since
		// ClicksDoNothingAfterExitState shows that a state that has exited stops answering clicks.
		machine.StateMachine.CurrentState.ExitState();
		machine.StateMachine = new SlotsStateMachine(machine);
		machine.StateMachine.ChangeState(new IdleGameState());
	}

	[Fact]
	public void SpinClickTakesTheBetAndPaysThreeAlike() {
		machine.View.SpinButton.Click();
		// 10,000 minus the 100 bet plus the 500 win gives 10,400; Exp rises by the bet.
		Assert.Equal(10000 - 100 + 500, Player.Credits);
		Assert.Equal(100, Player.Exp);
	}

	[Fact]
	public void AutoSpinIgnoresClicksAndSpinsEachUpdateUntilItsSpinsRunOut() {
		machine.StateMachine.CurrentState.ExitState();
		// The click is ignored, so Exp stays 0. The three Updates spin only twice, adding 2 × 100
		// to Exp.
		machine.StateMachine = new AutoSpinSlotsStateMachine(machine, 2);
		machine.StateMachine.ChangeState(new IdleGameState());
		machine.View.SpinButton.Click();
		Assert.Equal(0, Player.Exp);
		for (int i = 0; i < 3; i++) {
			Host.Call(machine, "Update");
		}
		Assert.Equal(200, Player.Exp);
	}

	[Fact]
	public void MeltingStickyBuffKeepsTheSecondaryUIOffUntilItExpires() {
		// The machine name and resource match the test config's Name and BetResource.
		Buff buff = new MeltingStickySymbolBuff { MachineName = "Egypt", Resource = "Credits", Expires = DateTime.Now.AddHours(1) };
		Player.BuffManager.Buffs.Add(buff);
		// Re-entering idle reads the buffs again, so a live buff keeps the UI off and an expired
		// one lets it on.
		machine.StateMachine.ChangeState(new IdleGameState());
		Assert.False(machine.GameLogic.SecondaryUIEnabled);
		buff.Expires = DateTime.Now.AddHours(-1);
		machine.StateMachine.ChangeState(new IdleGameState());
		Assert.True(machine.GameLogic.SecondaryUIEnabled);
	}

	[Fact]
	public void ClicksDoNothingAfterExitState() {
		// The plain state subscribes to nothing, so the click leaves credits alone.
		machine.StateMachine.ChangeState(new SlotsGameState());
		machine.View.SpinButton.Click();
		Assert.Equal(10000, Player.Credits);
	}

	[Fact]
	public void TooFewCreditsOpenTheOutOfCreditsDialog() {
		// 50 is below the bet of 100, so AttemptSpin takes nothing and opens the dialog.
		Player.Credits = 50;
		machine.View.SpinButton.Click();
		Assert.Equal(50, Player.Credits);
		Assert.Equal(ModalMode.On, Host.UI.Modal);
		Assert.True(Host.UI.OutOfCreditsDialog.gameObject.activeSelf);
	}

	[Fact]
	public void DoubleOrNothingMovesTheCreditsByTheLastWinEitherWay() {
		// A zero win makes TriggerDoubleOrNothing return at once.
		machine.LastWin = 0;
		machine.GameLogic.DoubleOrNothingButton.Click();
		Assert.Equal(10000, Player.Credits);
		machine.LastWin = 300;
		machine.GameLogic.DoubleOrNothingButton.Click();
		// The coin flip either adds or takes 300, so only the distance from 10,000 is fixed.
		Assert.Equal(300, Math.Abs(Player.Credits - 10000));
	}
}

public class OutOfCreditsTests : SceneTest {
	private readonly OutOfCreditsDialogV2 dialog;
	private readonly PurchaseDialog purchase;
	private int closed;

	public OutOfCreditsTests() {
		dialog = Host.UI.OutOfCreditsDialog;
		purchase = Host.UI.PurchaseDialog;
		purchase.Close();
		Host.UI.Modal = ModalMode.On;
		dialog.Init();
		dialog.Open();
		// Set after Open, so it counts only later closings.
		dialog.OnClose = () => closed++;
	}

	[Fact]
	public void InitShowsThePriceDropPackages() {
		Assert.Equal("$9.99", dialog.Slot1Button.GetComponentInChildren<tk2dTextMesh>().text);
		Assert.Equal("300,000", dialog.Slot1Text.text);
		Assert.Equal("$4.99", dialog.Slot2Button.GetComponentInChildren<tk2dTextMesh>().text);
		Assert.Equal("130,000", dialog.Slot2Text.text);
		Assert.False(dialog.SaleSprite.activeSelf);
	}

	[Fact]
	public void SlotsBuyTheirPackageThroughThePurchaseDialog() {
		dialog.Slot1Button.Click();
		Assert.True(purchase.gameObject.activeSelf);
		Assert.False(dialog.gameObject.activeSelf);
		Assert.Equal(1, closed);
		// Billing answers unpaid by default, so credits don't move. The paid Slot2 buy then adds
		// 130,000, giving 140,000.
		Assert.Equal(10000, Player.Credits);
		dialog.Open();
		Billing.AnswerPaid = true;
		dialog.Slot2Button.Click();
		Assert.Equal(140000, Player.Credits);
		Assert.Equal(ModalMode.Off, Host.UI.Modal);
		Assert.False(purchase.gameObject.activeSelf);
		Assert.Equal(2, closed);
	}

	[Fact]
	public void SeeMoreOpensThePurchaseDialogWithAllSixPackages() {
		dialog.SeeMoreButton.Click();
		Assert.False(dialog.gameObject.activeSelf);
		Assert.True(purchase.gameObject.activeSelf);
		Assert.Equal(new[] { "$99.99", "$49.99", "$19.99", "$9.99", "$4.99", "$1.99" }, purchase.PriceTexts.Select(t => t.text));
	}

	[Fact]
	public void CloseClearsTheModal() {
		dialog.XButton.Click();
		Assert.Equal(ModalMode.Off, Host.UI.Modal);
		Assert.False(dialog.gameObject.activeSelf);
	}
}

public class HelpTests : SceneTest {
	[Fact]
	public void HelpPanelBuildsTheEgyptPage() {
		HelpDialog help = Host.HelpPanel.help;
		// Cleared so the assertion shows that Start wrote the title again.
		help.Title.text = null;
		Host.Call(Host.HelpPanel, "Start");
		Assert.Equal("Egypt", help.Title.text);
		Assert.Equal(new[] { "x30", "x15", "x10", "x5" }, help.PaysTexts.Select(t => t.text));
		// Every name is in the sprite collection, so no icon is left blank.
		Assert.Equal(new[] { "Pharaoh", "Scarab", "Ankh", "Eye" }, help.Icons.Select(i => i.spriteName));
	}
}
