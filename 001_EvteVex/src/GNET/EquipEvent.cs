/*
 * Defines equipment operation outcomes and fixed per-item counts. EQUIP_RESULT is numbered
 * implicitly from 0, and the brand feed and refinery results have no failure member.
 */
namespace GNET
{
	public enum EQUIP_RESULT
	{	
		EQUIP_OP_RESULT_ENHANCE_SUCC,
		EQUIP_OP_RESULT_ENHANCE_FAILED,		
		EQUIP_OP_RESULT_EMBED_SUCC,			
		EQUIP_OP_RESULT_EMBED_FAILED,			
		EQUIP_OP_RESULT_UNEMBED_SUCC, 			
		EQUIP_OP_RESULT_UNEMBED_FAILED,		
		EQUIP_OP_RESULT_IDENTIFY_SUCC,			
		EQUIP_OP_RESULT_IDENTIFY_FAILED,
		EQUIP_OP_RESULT_BRAND_FEED_SUCC,		
		EQUIP_OP_RESULT_BRAND_REFINERY_SUCC,	
		EQUIP_OP_RESULT_ENCHANT_SUCC,			
		EQUIP_OP_RESULT_ENCHANT_FAILED,		
	};

	internal enum EQUIP_ENUM
	{
		EQUIP_GEM_COUNT			= 4,
        EQUIP_BASIC_ATTR_COUNT  = 3,
        EQUIP_RAND_ATTR_COUNT   = 5,
        EQUIP_IDENTIFY_ATTR_COUNT = 5,
        EQUIP_BRAND_SKILL_COUNT = 3,
	}
}
