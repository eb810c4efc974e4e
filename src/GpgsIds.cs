/// <summary>
/// Holds string constants usable as achievement and leaderboard identifiers; because they are
/// const, each value is compiled into the code that references it, so changing one requires
/// rebuilding that code.
/// </summary>
public static class GPGSIds
{
    public const string achievement_1 = "ACHIEVEMENT_1_ID";
    public const string achievement_2 = "ACHIEVEMENT_2_ID";
    public const string achievement_3 = "ACHIEVEMENT_3_ID";
    public const string achievement_4 = "ACHIEVEMENT_4_ID";
    public const string achievement_5 = "ACHIEVEMENT_5_ID";
    public const string achievement_6 = "ACHIEVEMENT_6_ID";
    public const string achievement_7 = "ACHIEVEMENT_7_ID";
    public const string achievement_8 = "ACHIEVEMENT_8_ID";
    public const string achievement_9 = "ACHIEVEMENT_9_ID";
    public const string achievement_10 = "ACHIEVEMENT_10_ID";
    public const string leaderboard_best_taxi_driver = "LEADERBOARD_ID";
}
