/*
 * Idle slot-machine state: entering enables reel dragging, subscribes to spin and
 * double-or-nothing events, and turns on the secondary UI unless a melting sticky symbol buff is
 * active. Exiting unsubscribes both handlers and turns the secondary UI off.
 */
using UnityEngine;
using System;
using Engine;

public class IdleGameState : SlotsGameState
{
	public IdleGameState() : base()
	{
	}
	
	public override void EnterState ()
	{
		View.DragModeEnabled = true;
		View.OnSpin += UIBridge_Spin;
		GameLogic.OnDoubleOrNothing += TriggerDoubleOrNothing;
        //we no longer have double or nothing on a melt symbols slot
        if (UserManager.Instance.User.BuffManager
            .GetValidActiveBuffs(SlotMachine.Config.Name, SlotMachine.Config.BetResource)
            .Find(b => b is MeltingStickySymbolBuff) == null)
        {
			GameLogic.SecondaryUIEnabled = true;
        }
		
		base.EnterState ();
	}
	
	public override void ExitState ()
	{
		// Unsubscribing keeps repeated entries from stacking duplicate handlers.
		View.OnSpin -= UIBridge_Spin;
		GameLogic.OnDoubleOrNothing -= TriggerDoubleOrNothing;
		GameLogic.SecondaryUIEnabled = false;
		
		base.ExitState ();
	}
	
	private void UIBridge_Spin (object sender, System.EventArgs e)
	{
		// Under an auto-spin state machine, a spin request from the View starts no spin here.
		if(!(StateMachine is AutoSpinSlotsStateMachine))
			AttemptSpin();
	}
}
