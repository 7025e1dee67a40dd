// The engine's part: builds the scene as the editor would, sends Awake, Start and Update to the
// components, and turns typed commands into button clicks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host {
	/// <summary>
	/// Every component made through Add, in creation order. Send and Print walk this list, so it
	/// also sets the order in which components get Awake, Start and Update.
	/// </summary>
	private static readonly List<MonoBehaviour> Components = new List<MonoBehaviour>();
	public static UILogic UI;
	public static SlotMachine Machine;
	public static TestHelpPanel HelpPanel;

	public static void Main() {
		// Set and created before Build, because the Start pass there may already read save files
		// under this folder.
		Application.persistentDataPath = Path.Combine(AppContext.BaseDirectory, "SaveData");
		Directory.CreateDirectory(Application.persistentDataPath);
		Build();
		Print();
		// The lambdas look up the button at click time, so they see the fields that Build filled.
		// "close" takes the out-of-credits dialog's X while that dialog is active and the purchase
		// dialog's X otherwise.
		Dictionary<string, Func<tk2dUIItem>> buttons = new Dictionary<string, Func<tk2dUIItem>> {
			{ "spin", () => Machine.View.SpinButton },
			{ "double", () => Machine.GameLogic.DoubleOrNothingButton },
			{ "buy1", () => UI.OutOfCreditsDialog.Slot1Button },
			{ "buy2", () => UI.OutOfCreditsDialog.Slot2Button },
			{ "more", () => UI.OutOfCreditsDialog.SeeMoreButton },
			{ "close", () => UI.OutOfCreditsDialog.gameObject.activeSelf ? UI.OutOfCreditsDialog.XButton : UI.PurchaseDialog.XButton }
		};
		string line;
		// Stops at end of input or on "quit". Input is trimmed, so surrounding spaces don't
		// matter, and an unknown command only prints the list.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			if (!buttons.ContainsKey(line.Trim())) {
				Console.WriteLine("Commands: " + string.Join(", ", buttons.Keys) + ", quit");
				continue;
			}
			// A button on a hidden object ignores the click. Then one Update frame runs, so the
			// state machine and any waiting actions see the click before the screen is printed.
			buttons[line.Trim()]().Click();
			Send("Update");
			Print();
		}
	}

	/// <summary>
	/// The scene, then Awake, Start and the first frame's Update.
	/// </summary>
	public static void Build() {
		// Added first, so in each pass its Awake sets Instance before later components need it.
		// Its Update also runs pending post-init actions before SlotMachine.Update.
		Add<UserManager>(null);
		UI = Add<UILogic>(null);
		OutOfCreditsDialogV2 outOfCredits = UI.OutOfCreditsDialog = Add<OutOfCreditsDialogV2>(null);
		GameObject dialog = outOfCredits.gameObject;
		outOfCredits.Slot1Text = Add<tk2dTextMesh>(dialog);
		outOfCredits.Slot2Text = Add<tk2dTextMesh>(dialog);
		outOfCredits.SaleSprite = new GameObject(dialog);
		outOfCredits.Slot1Button = Button(dialog);
		outOfCredits.Slot2Button = Button(dialog);
		outOfCredits.SeeMoreButton = Button(dialog);
		outOfCredits.XButton = Button(dialog);
		// Hidden only after its children exist. An inactive parent makes every child inactive in
		// the hierarchy, so Print skips their text and Click ignores its buttons.
		dialog.SetActive(false);

		PurchaseDialog purchase = UI.PurchaseDialog = Add<PurchaseDialog>(null);
		purchase.PriceTexts = Enumerable.Range(0, 6).Select(i => Add<tk2dTextMesh>(purchase.gameObject)).ToArray();
		purchase.AmountTexts = Enumerable.Range(0, 6).Select(i => Add<tk2dTextMesh>(purchase.gameObject)).ToArray();
		purchase.SaleSprite = new GameObject(purchase.gameObject);
		purchase.XButton = Button(purchase.gameObject);
		purchase.gameObject.SetActive(false);

		Machine = Add<SlotMachine>(null);
		// Resources.Load reads Resources/Machines/Egypt/EgyptConfig.* beside the program.
		Machine.ConfigAsset = Resources.Load("Machines/Egypt/EgyptConfig") as TextAsset;
		Machine.View = Add<UIBridge>(null);
		Machine.View.SpinButton = Button(Machine.View.gameObject);
		Machine.GameLogic = Add<GameLogic>(null);
		Machine.GameLogic.DoubleOrNothingButton = Button(Machine.GameLogic.gameObject);
		// Hides the double-or-nothing button's object until a state turns it on.
		Machine.GameLogic.SecondaryUIEnabled = false;

		HelpPanel = Add<TestHelpPanel>(null);
		HelpDialog help = HelpPanel.help = Add<HelpDialog>(null);
		help.Title = Add<tk2dTextMesh>(help.gameObject);
		help.Icons = Enumerable.Range(0, 4).Select(i => Add<tk2dSprite>(help.gameObject)).ToArray();
		help.PaysTexts = Enumerable.Range(0, 4).Select(i => Add<tk2dTextMesh>(help.gameObject)).ToArray();
		HelpPanel.sprites = Add<tk2dSpriteCollectionData>(null);
		// HelpDialog.SetSprite leaves an icon blank unless its name is listed here.
		HelpPanel.sprites.spriteNames.AddRange(new[] { "Pharaoh", "Scarab", "Ankh", "Eye" });

		Send("Awake");
		Send("Start");
		// This first Update lets UserManager run the action that SlotMachine.Start queued, so the
		// idle state is in place before the first command.
		Send("Update");
	}

	/// <summary>
	/// Calls the named message on every component that has it, as the engine does.
	/// </summary>
	private static void Send(string message) {
		// Works on a snapshot, so components added during a message don't disturb the loop.
		foreach (MonoBehaviour component in Components.ToList()) {
			Call(component, message);
		}
	}

	public static void Call(MonoBehaviour component, string message) {
		// Matches the method name among public and non-public instance methods and calls it with
		// no arguments. A component without the method is skipped.
		MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method != null) {
			method.Invoke(component, null);
		}
	}

	/// <summary>
	/// Each component gets a new object of its own, under parent or at the root.
	/// </summary>
	private static T Add<T>(GameObject parent) where T : MonoBehaviour, new() {
		T component = new GameObject(parent).AddComponent<T>();
		Components.Add(component);
		return component;
	}

	/// <summary>
	/// A button with its label as a child.
	/// </summary>
	private static tk2dUIItem Button(GameObject parent) {
		tk2dUIItem button = Add<tk2dUIItem>(parent);
		// The label is a child, so GetComponentInChildren on the button finds it.
		Add<tk2dTextMesh>(button.gameObject);
		return button;
	}

	private static void Print() {
		// Shows the text of active, non-empty meshes in creation order, each followed by " | ".
		foreach (tk2dTextMesh mesh in Components.OfType<tk2dTextMesh>().Where(m => m.gameObject.activeInHierarchy && !string.IsNullOrEmpty(m.text))) {
			Console.Write(mesh.text + " | ");
		}
		Engine.User user = UserManager.Instance.User;
		Console.WriteLine();
		// N0 with Util.NFI groups thousands, so 140000 prints as "140,000".
		Console.WriteLine("Credits: " + user.Credits.ToString("N0", Util.NFI) + "  Exp: " + user.Exp + "  Level: " + user.Level.LevelNum);
	}
}
