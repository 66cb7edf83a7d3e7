using System;

// What AchievementsScript saves to and loads from achievements.dat
[Serializable]
public class AchievementsData
{
    public int featuresPlayed;
    public int megaStreaksPlayed;
    public bool streakWinOver100;
    public bool bigWinner;
    public bool superWinner;
    public int[] achievementUnlocked;
    public int[] featuresUnlocked;
}
