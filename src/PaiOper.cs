/// <summary>
/// 牌的操作: a move at the table, one byte on the wire. 0 is a plain draw.
/// </summary>
public enum PaiOper : byte
{
    OPER_CHUPAI = 1,    //出牌
    OPER_CHI_L = 2,     //吃, the taken tile on the left
    OPER_CHI_M = 3,     //吃, the taken tile in the middle
    OPER_CHI_R = 4,     //吃, the taken tile on the right
    OPER_PENG = 7,      //碰
    OPER_MGANG = 8,     //明杠
    OPER_BGANG = 9,     //补杠
    OPER_AGANG = 10,    //暗杠
    OPER_PIZI = 11,
    OPER_LAIZIG = 12,   //上金
    OPER_BUHUA = 13,    //补花
    OPER_TING = 14,     //听
    OPER_JIABEI = 15,   //加倍
    OPER_HU = 16,       //胡
    OPER_ZHAHU = 18,    //诈胡
    OPER_GUO = 19,      //过
    OPER_HAIDILAO = 20, //海底捞
}
