namespace DouDiZhu {
    /// <summary>
    /// Dou Di Zhu sizes, the sort order and the card types, each type being the index of its
    /// slot in the 12 results that CGameAndroidLogic.AnalyseOutCardType fills.
    /// </summary>
    public static class CCMDGame {
        // Most cards one hand can hold: 17 dealt plus the 3 landlord cards.
        public const byte MAX_COUNT = 20;
        // Most combinations kept under one card type.
        public const byte MAX_TYPE_COUNT = 254;
        // Sort by logic value, highest first.
        public const byte ST_ORDER = 0;

        public const byte CT_SINGLE = 1;
        public const byte CT_DOUBLE = 2;
        public const byte CT_THREE = 3;
        public const byte CT_SINGLE_LINE = 4;
        public const byte CT_DOUBLE_LINE = 5;
        public const byte CT_THREE_LINE = 6;
        public const byte CT_THREE_TAKE_ONE = 7;
        public const byte CT_THREE_TAKE_TWO = 8;
        // Slots 9 and 10 are left for the four-with-attachments forms, which the file never fills.
        public const byte CT_BOMB_CARD = 11;
    }
}
