/*
 * Holds only a private constructor and one static readonly instance.
 */
using UnityEngine;

public class DBManager
{

    private DBManager()
    {
    }
	
    public static readonly DBManager instance = new DBManager();
}
