/*
 * Defines an InControl action set with three actions: Click is bound by default to the left mouse
 * button, Instruction to I, and Escape to the Escape key.
 */
using UnityEngine;
using InControl;

public class PlayerInputs : PlayerActionSet {
	public PlayerAction Click;
	public PlayerAction InstructionButton;
	public PlayerAction EscapeButton;

	public PlayerInputs() {
		Click = CreatePlayerAction("Click");
		Click.AddDefaultBinding( Mouse.LeftButton );

		InstructionButton = CreatePlayerAction( "Instruction" );
		InstructionButton.AddDefaultBinding( Key.I );

		EscapeButton = CreatePlayerAction("Escape");
		EscapeButton.AddDefaultBinding(Key.Escape);
	}

}
