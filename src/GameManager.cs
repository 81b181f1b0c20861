/*
 * Runs a three-dice betting round and its on-screen table. Start loads music, face sprites and
 * chip prefabs, restores the saved balance and rolls the first faces. Xoc, called directly or by a
 * strong tilt in Update, clears bets and starts the shaking animation; NgungLacdia then waits
 * briefly, rolls new faces and allows opening. Mo reveals the faces and KiemTra pays every
 * matching bet on Board. Stakes are read from dadanh, keyed by face, and each balance change goes
 * through ShowMoney, which also saves it; RandomXiNgau and CheckRules share state that can force a
 * chosen face into the following roll.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : SingletonMono<GameManager>
{

    /// <summary>
    /// Parent of the dice objects xingau1, xingau2 and xingau3, which RandomXiNgau finds by these
    /// exact names to set their sprites.
    /// </summary>
    public GameObject mo;
    public GameObject up;
    /// <summary>
    /// Carries the Animator driven through its xoc and mo bools; it is hidden when the bowl is
    /// opened.
    /// </summary>
    public GameObject diaAnim;
    public GameObject btnXoc;
    public GameObject btnMo;
    public UILabel lbMoney;
    public GameObject bankodutien;
    public GameObject haydatcuoc;
    public GameObject dangthemtien;
    public GameObject cover;
    /// <summary>
    /// Each child is a betting cell named by its face number, and that cell's own children are
    /// chips or result markers; KiemTra runs int.Parse on every child name, so all of them must be
    /// integers.
    /// </summary>
    public GameObject Board;

    public int money = -1;
    public int yourMoney = 100000;
    public int menhGiaDangDanh = 1000;

    Animator diaAnimator;

    /// <summary>
    /// Maps each face from 1 to 6 to its sprite; any other face would throw on lookup.
    /// </summary>
    Dictionary<int, Sprite> hinh;
    /// <summary>
    /// Chip prefab for each denomination, from 1000 to 500000.
    /// </summary>
    public Dictionary<int, GameObject> tien;
    /// <summary>
    /// Total stake per face for the current round; emptied by Xoc and HuyDanh.
    /// </summary>
    public Dictionary<int, int> dadanh;

    /// <summary>
    /// Current faces, each from 1 to 6.
    /// </summary>
    public int kq1, kq2, kq3;
    public bool chuaxoc;
    /// <summary>
    /// True from Xoc until Modia; while it is set, tilting cannot start another shake and HuyDanh
    /// may refund.
    /// </summary>
    public bool dangcho;

    GameObject An;
    GameObject Thua;
    GameObject Diem;

    /// <summary>
    /// Kept false from Xoc until count has rolled the new faces, so Mo cannot reveal faces from an
    /// earlier roll.
    /// </summary>
    bool canOpen;

    #region Rule-Con-De-So-Sanh
    /// <summary>
    /// Face value, taken as an int, whose appearance advances the rule sequence in CheckRules.
    /// </summary>
    private Loai con_de_so_sanh = Loai.Bau;

    /// <summary>
    /// Forced faces already issued, keyed by lan; reset once it holds five.
    /// </summary>
    Dictionary<int, Loai> mang_rule_da_co = new Dictionary<int, Loai>();

    /// <summary>
    /// lần
    /// </summary>
    private int lan = 1;

    /// <summary>
    /// Face to force into the next roll, or -1 when none is pending.
    /// </summary>
    private int con_tiep_theo = -1;
    #endregion

    public Dictionary<int, AudioClip> clips;
    void Start()
    {
        clips = new Dictionary<int, AudioClip>();
        clips.Add(1, (AudioClip)Resources.Load("Sound/home", typeof(AudioClip)));
        clips.Add(2, (AudioClip)Resources.Load("Sound/main", typeof(AudioClip)));

        // Random.Range with ints excludes the upper bound, so number is 1 or 2 and each track is
        // picked evenly.
        int number = Random.Range(1, 3);
        AudioClip clip = null;

        if (number == 1)
            clip = clips[1];
        else clip = clips[2];

        // Reads the mute setting that HomeManager loaded into a static field.
        if (HomeManager.mute == 1)
        {
            GetComponent<AudioSource>().Stop();
        }
        else
        {
            GetComponent<AudioSource>().clip = clip;
            GetComponent<AudioSource>().Play();
            GetComponent<AudioSource>().loop = true;
        }
        up.SetActive(false);
        mo.SetActive(true);

        diaAnimator = diaAnim.GetComponent<Animator>();

        tien = new Dictionary<int, GameObject>();
        dadanh = new Dictionary<int, int>();
        hinh = new Dictionary<int, Sprite>();

        An = (GameObject)Resources.Load("Prefabs/an", typeof(GameObject));
        Diem = (GameObject)Resources.Load("Prefabs/diem", typeof(GameObject));
        Thua = (GameObject)Resources.Load("Prefabs/thua", typeof(GameObject));
        //load hình
        hinh.Add(1, (Sprite)Resources.Load("Sprites/1", typeof(Sprite)));
        hinh.Add(2, (Sprite)Resources.Load("Sprites/2", typeof(Sprite)));
        hinh.Add(3, (Sprite)Resources.Load("Sprites/3", typeof(Sprite)));
        hinh.Add(4, (Sprite)Resources.Load("Sprites/4", typeof(Sprite)));
        hinh.Add(5, (Sprite)Resources.Load("Sprites/5", typeof(Sprite)));
        hinh.Add(6, (Sprite)Resources.Load("Sprites/6", typeof(Sprite)));
        //load tiền
        tien.Add(1000, (GameObject)Resources.Load("Prefabs/Tien/1000", typeof(GameObject)));
        tien.Add(2000, (GameObject)Resources.Load("Prefabs/Tien/2000", typeof(GameObject)));
        tien.Add(5000, (GameObject)Resources.Load("Prefabs/Tien/5000", typeof(GameObject)));
        tien.Add(10000, (GameObject)Resources.Load("Prefabs/Tien/10000", typeof(GameObject)));
        tien.Add(20000, (GameObject)Resources.Load("Prefabs/Tien/20000", typeof(GameObject)));
        tien.Add(50000, (GameObject)Resources.Load("Prefabs/Tien/50000", typeof(GameObject)));
        tien.Add(100000, (GameObject)Resources.Load("Prefabs/Tien/100000", typeof(GameObject)));
        tien.Add(200000, (GameObject)Resources.Load("Prefabs/Tien/200000", typeof(GameObject)));
        tien.Add(500000, (GameObject)Resources.Load("Prefabs/Tien/500000", typeof(GameObject)));

        // Falls back to 10000 when nothing is saved, and a saved balance of zero or less is also
        // replaced by 10000.
        yourMoney = PlayerPrefs.GetInt("money", 10000);
        if (yourMoney <= 0)
            yourMoney = 10000;
        UIButtonManager.disableButton = false;
        // Rolls once so the dice already show faces before the first shake.
        RandomXiNgau();
        ShowMoney(yourMoney);
        chuaxoc = true;
    }


    public void Xoc()
    {
        // Blocks Mo until count finishes the roll for this shake.
        canOpen = false;
        diaAnim.gameObject.SetActive(true);
        diaAnim.GetComponent<SpriteRenderer>().enabled = true;
        chuaxoc = false;
        dangcho = true;

        // Stakes and chips from any earlier round are dropped here, before the new round starts.
        dadanh.Clear();
        ClearBoard();

        btnMo.SetActive(true);
        btnXoc.SetActive(false);

        diaAnimator.SetBool("xoc", true);
    }

    void Update()
    {
        if (HomeManager.vibrate == 1)
        {
            if (!dangcho)
            {
                var v = Vector3.zero;
                v.x = -Input.acceleration.y;
                v.z = Input.acceleration.x;

                // Only the horizontal components count: for acceleration x 0.8 and y -0.7, v is
                // (0.7, 0, 0.8) with a squared length of 1.13, which triggers. Because Xoc sets
                // dangcho, this fires once per round.
                if (v.sqrMagnitude > 1)
                {
                    Handheld.Vibrate();
                    Xoc();
                }
            }
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            // GetKey is true on every frame the key is held, not just the first.
            if (Input.GetKey(KeyCode.Escape))
            {
                Application.LoadLevel("Home");
            }
        }
    }

    public void Mo()
    {
        // Opening needs at least one bet and a finished roll; otherwise only the place-a-bet
        // prompt shows, for two seconds.
        if (dadanh.Count > 0 && canOpen)
        {
            diaAnim.gameObject.SetActive(false);
            diaAnim.GetComponent<SpriteRenderer>().enabled = false;
            btnMo.SetActive(false);
            btnXoc.SetActive(true);
            mo.SetActive(true);
            diaAnimator.SetBool("mo", true);
            // Modia runs before KiemTra and clears dangcho, so HuyDanh can no longer refund the
            // stakes being settled.
            Modia();
            KiemTra();
        }
        else StartCoroutine(ShowMessageHayDatCuoc());
    }

    public void Modia()
    {
        chuaxoc = true;
        dangcho = false;
        up.SetActive(false);
    }

    public void Lacdia()
    {
        up.SetActive(false);
        mo.SetActive(false);
    }

    //hàm đếm
    public void NgungLacdia()
    {
        StartCoroutine(count());
    }

    IEnumerator count()
    {
        // Because of the 0.48 second wait, faces are chosen only after the shake stops, and
        // canOpen turns true only once they are set.
        yield return new WaitForSeconds(0.48f);
        up.SetActive(false);
        mo.SetActive(true);
        RandomXiNgau();
        canOpen = true;
    }

    //hàm random xí ngầu
    public void RandomXiNgau()
    {
        // True when no forced face is pending; the three dice are then rolled freely and each one
        // is passed to CheckRules.
        bool hasIgnoreRule = false; // con này không tuân theo bất kỳ rule nào, nằm theo xác xuất bình thường

        if (con_tiep_theo < 0)
        {
            hasIgnoreRule = true;
        }

        // Random.Range(1, 7) gives 1 to 6. Once one CheckRules call sets con_tiep_theo, later
        // calls in the same roll change nothing.
        kq1 = Random.Range(1, 7);
        // check rule
        if (hasIgnoreRule) CheckRules(kq1);

        kq2 = Random.Range(1, 7);
        // check rule
        if (hasIgnoreRule) CheckRules(kq2);

        kq3 = Random.Range(1, 7);
        // check rule
        if (hasIgnoreRule) CheckRules(kq3);

        // With a pending face, vitri (1 to 3) picks one die to overwrite with it, the pending
        // value is cleared, and only the first die equal to con_de_so_sanh goes to CheckRules. For
        // example, pending face 4 with vitri 2 makes kq2 4, whatever was rolled.
        if (!hasIgnoreRule)
        {
            int vitri = Random.Range(1, 4);
            if (vitri == 1)
            {
                kq1 = con_tiep_theo;
            }
            else if (vitri == 2)
            {
                kq2 = con_tiep_theo;
            }
            else if (vitri == 3)
            {
                kq3 = con_tiep_theo;
            }
            con_tiep_theo = -1;

            if (kq1 == (int)con_de_so_sanh)
            {
                CheckRules(kq1);
            }
            else if (kq2 == (int)con_de_so_sanh)
            {
                CheckRules(kq2);
            }
            else if (kq3 == (int)con_de_so_sanh)
            {
                CheckRules(kq3);
            }
        }

        // Sprites are set from the final kq values, after any forced face is placed.
        SetHinhChoXiNgau(mo.transform.FindChild("xingau2").gameObject, kq2);
        SetHinhChoXiNgau(mo.transform.FindChild("xingau1").gameObject, kq1);
        SetHinhChoXiNgau(mo.transform.FindChild("xingau3").gameObject, kq3);
    }


    //hàm hủy đánh
    public void HuyDanh()
    {
        if (dangcho)
        {
            int tong = 0;
            int[] keys = new int[dadanh.Count];
            dadanh.Keys.CopyTo(keys, 0);
            for (int i = 0; i < keys.Length; i++)
            {
                tong += dadanh[keys[i]];
            }
            dadanh.Clear();
            ShowDiem(tong, true);
            yourMoney += tong;
            ShowMoney(yourMoney);
            ClearBoard();
        }
    }

    //hàm check thắng thua
    void KiemTra()
    {
        int trung1 = -1;
        int trung2 = -1;
        int trung3 = -1;

        // Balance before payouts; diem below is therefore the payout total and is never negative.
        int daudemTien = yourMoney;

        if (dadanh.ContainsKey(kq1))
        {
            yourMoney += dadanh[kq1] * 2;
            trung1 = kq1;
            for (int i = 0; i < Board.transform.childCount; i++)
            {
                if (Board.transform.GetChild(i).name == trung1 + "")
                {
                    for (int j = 0; j < Board.transform.GetChild(i).childCount; j++)
                    {
                        Destroy(Board.transform.GetChild(i).GetChild(j).gameObject);
                    }
                    GameObject an = (GameObject)Instantiate(An, Vector3.zero, Quaternion.identity);
                    an.transform.parent = Board.transform.GetChild(i);
                    an.transform.localPosition = Vector3.zero;
                    an.transform.localScale = Vector3.one;
                    break;
                }
            }
        }

        if (dadanh.ContainsKey(kq2))
        {
            yourMoney += dadanh[kq2] * 2;
            trung2 = kq2;
            for (int i = 0; i < Board.transform.childCount; i++)
            {
                if (Board.transform.GetChild(i).name == trung2 + "")
                {
                    for (int j = 0; j < Board.transform.GetChild(i).childCount; j++)
                    {
                        Destroy(Board.transform.GetChild(i).GetChild(j).gameObject);
                    }
                    GameObject an = (GameObject)Instantiate(An, Vector3.zero, Quaternion.identity);
                    an.transform.parent = Board.transform.GetChild(i);
                    an.transform.localPosition = Vector3.zero;
                    an.transform.localScale = Vector3.one;
                    break;
                }
            }
        }
        if (dadanh.ContainsKey(kq3))
        {
            yourMoney += dadanh[kq3] * 2;
            trung3 = kq3;
            for (int i = 0; i < Board.transform.childCount; i++)
            {
                if (Board.transform.GetChild(i).name == trung3 + "")
                {
                    for (int j = 0; j < Board.transform.GetChild(i).childCount; j++)
                    {
                        Destroy(Board.transform.GetChild(i).GetChild(j).gameObject);
                    }
                    GameObject an = (GameObject)Instantiate(An, Vector3.zero, Quaternion.identity);
                    an.transform.parent = Board.transform.GetChild(i);
                    an.transform.localPosition = Vector3.zero;
                    an.transform.localScale = Vector3.one;
                    break;
                }
            }
        }

        for (int i = 0; i < Board.transform.childCount; i++)
        {
            // A trung value stays -1 when its die matched no bet, so these checks skip only cells
            // named after winning faces.
            if (Board.transform.GetChild(i).name == trung1 + "" ||
               Board.transform.GetChild(i).name == trung2 + "" ||
               Board.transform.GetChild(i).name == trung3 + "")
                continue;
            // Throws FormatException if a child name is not an integer.
            int v = int.Parse(Board.transform.GetChild(i).name);
            if (dadanh.ContainsKey(v))
            {
                GameObject thua = (GameObject)Instantiate(Thua, Vector3.zero, Quaternion.identity);
                thua.transform.parent = Board.transform.GetChild(i);
                thua.transform.localPosition = Vector3.zero;
                thua.transform.localScale = new Vector3(1.1f, 1.1f, 1);
            }
        }

        int diem = yourMoney - daudemTien;

        ShowDiem(diem, true);
        ShowMoney(yourMoney);
        // An empty balance starts the ten-second refill in ThemTien.
        if (yourMoney <= 0)
            StartCoroutine(ThemTien());
    }


    //hàm clear Board
    void ClearBoard()
    {
        for (int i = 0; i < Board.transform.childCount; i++)
        {
            for (int j = 0; j < Board.transform.GetChild(i).childCount; j++)
            {
                Destroy(Board.transform.GetChild(i).GetChild(j).gameObject);
            }
        }
    }

    //hàm set hình cho xí ngầu sau khi bay vào
    void SetHinhChoXiNgau(GameObject xingau, int index)
    {
        // Gives each die a random tilt between -15 and 15 degrees.
        xingau.transform.eulerAngles = new Vector3(0, 0, Random.Range(-15f, 15f));
        xingau.GetComponent<SpriteRenderer>().sprite = hinh[index];
    }

    //hàm show message Ko đủ tiền
    public IEnumerator ShowMessageBanKhongDuTien()
    {
        // The other overlays are hidden first so that only this message shows, for 1.5 seconds.
        haydatcuoc.gameObject.SetActive(false);
        dangthemtien.gameObject.SetActive(false);
        cover.gameObject.SetActive(false);
        bankodutien.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        bankodutien.gameObject.SetActive(false);
    }

    /// <summary>
    /// Uses the same pattern to show the place-a-bet prompt for two seconds.
    /// </summary>
    public IEnumerator ShowMessageHayDatCuoc()
    {
        bankodutien.gameObject.SetActive(false);
        dangthemtien.gameObject.SetActive(false);
        cover.gameObject.SetActive(false);
        haydatcuoc.gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        haydatcuoc.gameObject.SetActive(false);
    }
    //hàm thêm tiền

    public IEnumerator ThemTien()
    {
        // Sets the shared button flag for the length of the refill and clears it at the end.
        UIButtonManager.disableButton = true;
        yield return new WaitForSeconds(0.7f);
        Modia();
        bankodutien.gameObject.SetActive(false);
        dangthemtien.gameObject.SetActive(true);
        cover.gameObject.SetActive(true);
        haydatcuoc.gameObject.SetActive(false);
        // The countdown text reads 9 after the first second and 0 after the tenth; the balance is
        // then reset to 10000 and saved.
        int time = 0;

        while (time < 10)
        {
            yield return new WaitForSeconds(1);
            time++;
            dangthemtien.transform.FindChild("nopthemtien").GetChild(0).GetComponent<TextMesh>().text = 10 - time + "";
        }
        dangthemtien.gameObject.SetActive(false);
        cover.gameObject.SetActive(false);
        yourMoney = 10000;
        ShowMoney(yourMoney);
        UIButtonManager.disableButton = false;
        ClearBoard();
    }

    //show tiền
    public void ShowMoney(int sotien)
    {
        // Divides by 1000 as a double and truncates toward zero, so 12500 shows 12k and -500 shows
        // 0k.
        int tien = (int)(sotien / 1000d);
        lbMoney.text = tien + "k";

         // Every displayed balance is also saved under money, which Start reads back.
         PlayerPrefs.SetInt("money",sotien);
    }

    public void ShowDiem(int diem, bool isCong)
    {
        GameObject phantram = (GameObject)Instantiate(Diem, Vector3.zero, Quaternion.identity);
        phantram.transform.localPosition = Vector3.zero;
        phantram.transform.localScale = Vector3.one;
        // Uses the same truncation as ShowMoney. isCong only picks the prefix and colour; diem
        // itself is not negated.
        int tien = (int)(diem / 1000d);
        if (isCong)
        {
            phantram.GetComponent<TextMesh>().text = "+" + tien + "k";
            phantram.GetComponent<TextMesh>().color = Color.green;
        }
        else
        {
            phantram.GetComponent<TextMesh>().text = "-" + tien + "k";
            phantram.GetComponent<TextMesh>().color = new Color(255, 0, 0);
        }
    }

    /// <summary>
    /// Acts only when loai equals the comparison face and no forced face is pending. Each hit
    /// records the next face in the fixed order Nai, Cua, Ga, Tom, Ca and makes it the pending
    /// face. After the fifth hit lan is 6, so the next call clears the record and restarts at 1.
    /// </summary>
    private void CheckRules(int loai)
    {
        if (mang_rule_da_co.Count >= 5)
        {
            mang_rule_da_co.Clear();
            lan = 1;
        }

        if (loai == (int)con_de_so_sanh && con_tiep_theo < 0)
        {
            if (lan == 1)
            {
                mang_rule_da_co.Add(lan, Loai.Nai);
                lan++;
                con_tiep_theo = (int)Loai.Nai;
            }
            else if (lan == 2)
            {
                mang_rule_da_co.Add(lan, Loai.Cua);
                lan++;
                con_tiep_theo = (int)Loai.Cua;
            }
            else if (lan == 3)
            {
                mang_rule_da_co.Add(lan, Loai.Ga);
                lan++;
                con_tiep_theo = (int)Loai.Ga;
            }
            else if (lan == 4)
            {
                mang_rule_da_co.Add(lan, Loai.Tom);
                lan++;
                con_tiep_theo = (int)Loai.Tom;
            }
            else if (lan == 5)
            {
                mang_rule_da_co.Add(lan, Loai.Ca);
                lan++;
                con_tiep_theo = (int)Loai.Ca;
            }
        }
    }

}
