/// <summary>
/// A hero's break-through view: grade and its gain, the level limit text, the gift row, and each
/// base property with what the next grade adds.
/// </summary>
public class heroExceedData
{
    public ulong uid;
    public int grade;
    public int addGrade;
    public int giftID;
    public string astrictLv;
    public int hpBase;
    public int patkBase;
    public int pdefBase;
    public int matkBase;
    public int mdefBase;
    public int addHpBase;
    public int addPatkBase;
    public int addPdefBase;
    public int addMatkBase;
    public int addMdefBase;
}
