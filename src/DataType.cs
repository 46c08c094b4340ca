/*
 * Nested enums naming hero kinds, currencies, items and map objects; the outer class holds nothing
 * else.
 */
using UnityEngine;

public class DataType
{
	public enum HeroType{
		NONE = 0,

		PAPA_PENGUIN,
		MAMA_PENGUIN,
		POLAR_BEAR,
		MALAMUTE,
		SNOWMAN,
		BLACK_PENGUIN,
		
		MAX
	};
	
	
	public enum Goods{
		/// <summary>
		/// NONE is -1 so FISH starts at 0, letting goods values 0 to 3 serve as indexes and MAX (4)
		/// as the count.
		/// </summary>
		NONE 				= -1,
		
		FISH 				= 0,
		GEM 				= 1,
		UPGRADE_MATERIAL 	= 2,
		CASH 				= 3,
		
		MAX
	}

	public enum Item{
		NONE = 0,

		HEART,
		FISH,
		UPGRADE_MATERIAL,

		GAME_ITEM_GOLD_HEART,
		GAME_ITEM_BARRIER,
		GAME_ITEM_MAGNET,
		GAME_ITEM_TIME_ADD,
		
		TICKET_RACE,
		TICKET_CHALLENGE,

		GEM,
		COSTUME_FIXED,

        COSTUME_RANDOM,
        RANDOM_BOX,
		CHARACTER,

		MAX
	};	


	public enum eMAPINFO_OBJ_LIST
	{
		nothing = 0,

		iceNormal,
		iceBreak,
		iceMoveStop,
		iceMelt,
		iceRing,
		iceSwitch,

		shark,
		swordFish,
		blowFish,
		starFish,
		turtle,
		seal,
		octopus,
		crevas,
		snowBall,
		Tree,
		slideIce,
		whale,
		
		turnel,
		iceMoveAlways,
		iceMoveOneway,
		crab,
		
		/// <summary>
		/// Boss values jump to multiples of 100, well above the ordinary objects ending at crab
		/// (22).
		/// </summary>
		boss_shark 			= 100,
		boss_lobster 		= 200,
		boss_turtle 		= 300,
		boss_noname 		= 400,
	};
}
