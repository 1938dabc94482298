/*
 * Gathers integer values for coin, experience and money rewards and requirements in one static
 * class.
 */
using UnityEngine;

public static class Economy
{
	/// <summary>
	/// These are static fields rather than constants, so any code can change them at run time.
	/// </summary>
	public static int 
        COINS_XP                    = 1,
        XP_REQ_COINS                = 30,
        XP_TREASURE_PIECE           = 10,
        XP_MINIGAME_THREE_STAR      = 5,
        XP_MINIGAME_TWO_STAR        = 3,
        XP_MINIGAME_ONE_STAR        = 1,
        XP_KNOWLEDGE                = 1,
        XP_REQ_KNOWLEDGE            = 5,
        XP_QUEST_COMPLETE           = 5,
        MONEY_QUEST_COMPLETE        = 1000,
        MAP_TREASURE_COMPLETE       = 25,
        XP_KEY                      = 5,
        XP_FLAG                     = 10,
        XP_FOOTPRINT                = 15,
        XP_TICKET                   = 15,
        MONEY_FOR_KNOWLEDGE         = 10
    ;
}
