/*
 * Holds ten int selection indices and ten bool flags as public fields, reached through the lazily
 * found Thaydo singleton. On first access, Thaydo locates the scene's instance and marks its
 * GameObject with DontDestroyOnLoad, so these values survive scene loads.
 */
using UnityEngine;

public class ThayDoCongChuaManager : MonoBehaviour
{

    public int countVay = 0;
    public int countGiay = 0;
    public int countTrangSuc = 0;
    public int countVuongMien = 0;
    public int countTui = 0;
    public int countKhuyenTai = 0;
    public int countNiengRang = 0;
    public int countPhan = 0;
    public int countSon = 0;
    public int countLen = 0;

    public bool checkVay = false;
    public bool checkTui = false;
    public bool checkGiay = false;
    public bool checkVuongMien = false;
    public bool checkTrangSuc = false;
    public bool checkKhuyenTai = false;
    public bool checkNiengRang = false;
    public bool checkPhan = false;
    public bool checkSon = false;
    public bool checkLens = false;
    /// <summary>
    /// Cached after the first lookup, so later calls return the surviving instance rather than
    /// searching again.
    /// </summary>
    private static ThayDoCongChuaManager thaydo = null;
    public static ThayDoCongChuaManager Thaydo
    {
        get
        {
            if (thaydo == null)
            {
                thaydo = FindObjectOfType<ThayDoCongChuaManager>();
                DontDestroyOnLoad(thaydo.gameObject);
            }
            return thaydo;
        }
    }

}
