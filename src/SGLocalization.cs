/// <summary>
/// Text by table and number. The texts are the rows of the Language table (loaded in the
/// player's language by DBStoreEx.LoadLanguage); the key of number id in table is the table name
/// followed by the id in four digits, the form of keys such as "LoginUI0010".
/// </summary>
public class SGLocalization
{
    public string GetText(string table, int id)
    {
        return Game.GetLanguageByKey(string.Format("{0}{1:D4}", table, id));
    }
}
