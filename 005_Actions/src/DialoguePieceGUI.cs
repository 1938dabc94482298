/*
 * Fills one instantiated dialogue piece: Setup renders a spoken line from DialoguePiece, which
 * must be assigned before the call, and SetupQuestDialogue renders a quest summary, each choosing
 * an image sprite, a popup background and the label text.
 */
using UnityEngine;

public class DialoguePieceGUI : MonoBehaviour {
	
	public UILabel DialogueLabel;
	public UISprite SpeekerImage;
	public UISprite PopupBg;
	
	public UIAtlas DialogueAtlas;
	public UIAtlas MiniGameIconsAtlas;
	public UIAtlas MapAtlas;
	public DialogueList.Dialogue.Piece DialoguePiece;
	
	public void Setup()
	{
		string speeker = DialoguePiece.Speeker;
		string spriteBg = "Pirate_popup_field";
		
		// Any speaker name containing "wizard" in any letter case gets the wizard portrait and
		// background; every other name is used as the sprite name itself, with the pirate
		// background.
		if (speeker.ToLower().Contains("wizard"))
		{
			speeker = "Wizard_Boy";
			spriteBg = "Wizard_popup_field";
			
			if (PlayerPrefsAll.CurrentPlayerName == "player&camera&Jumper_girl")
			{
				speeker = "Wizard_Girl";
			}
		}
		
		
		PopupBg.spriteName = spriteBg;
		
		SpeekerImage.atlas = DialogueAtlas;
		SpeekerImage.spriteName = speeker;
		
		DialogueLabel.text = DialoguePiece.Speech;
	}
	
	public void SetupQuestDialogue(QuestList.Quest quest)
	{
		
		// Categories other than these three leave the image's atlas and sprite as they were.
		if (quest.Category == QuestManager.Categories.Play)
		{
			SpeekerImage.atlas = MiniGameIconsAtlas;
			SpeekerImage.spriteName = quest.ID;
		}
		else if (quest.Category == QuestManager.Categories.Explore)
		{
			SpeekerImage.atlas = MapAtlas;
			SpeekerImage.spriteName = quest.ID;
		}
		else if (quest.Category == QuestManager.Categories.Knowledge)
		{
			SpeekerImage.atlas = MapAtlas;
			
			// Checks run in order, so an ID containing both food and poem shows food; an ID
			// matching none keeps the previous sprite name.
			if (quest.ID.ToLower().Contains("food"))
			{
				SpeekerImage.spriteName = "food";
			}
			else if (quest.ID.ToLower().Contains("poem"))
			{
				SpeekerImage.spriteName = "poem";
			}
			else if (quest.ID.ToLower().Contains("saying"))
			{
				SpeekerImage.spriteName = "saying";
			}
		}	
		
		
		if (quest.Completed)
		{
			PopupBg.spriteName = "Questcompleted_popup_field";
		}
		else
		{
			PopupBg.spriteName = "Questnotcompleted_popup_field";
		}
		
		DialogueLabel.text = quest.Instructions; 
		
		
	}
}
