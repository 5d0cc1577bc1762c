/*
 * Restores saved outfit choices for three character rigs (male, second male, female) when the
 * scene starts. Each slot (hair, gloves, tattoo, jacket, shoes) has an integer selection stored in
 * PlayerPrefs. A slot either copies an upgrade material onto its base renderers or turns on one
 * index across a pair of parallel object arrays and turns off the rest. Awake publishes the
 * instance through a static field, and Start applies only the slots whose stored selection is
 * non-zero. The public Set_ methods read PlayerPrefs on every call, so a new selection must be
 * saved before one is called.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class UpgradeInGame : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it holds the last instance whose Awake ran and stays null until then.
    /// </summary>
    public static UpgradeInGame myScript;

    public GameObject[] Player_Male;
    public GameObject[] Player_Female;
    public GameObject[] Player_Male2;

    //************* Man First Char
    [Header("MALE HAIR : ")]
    public GameObject[] Base_Hair_M;
    /// <summary>
    /// Indexed directly by the stored male hair selection, so it needs an entry at every selection
    /// value that can be saved.
    /// </summary>
    public Material[] Upgrade_HairMatM;
    [Header("MALE2 HAIR : ")]
    public GameObject[] Base_Hair_M2;
    /// <summary>
    /// Parallel to Upgrade2_HairM2 by index; the loop bounds on this array, so the second one must
    /// be at least as long.
    /// </summary>
    public GameObject[] Upgrade2_HairM1;
    public GameObject[] Upgrade2_HairM2;

    //************* Woman Char
    [Header("FEMALE HAIR : ")]
    public GameObject[] Base_Hair_F;

    public GameObject[] Upgrade_HairF1;
    public GameObject[] Upgrade_HairF2;

    [Header("MALE GLOVES : ")]
    public GameObject[] Base_Gloves_M;
    /// <summary>
    /// Parallel arrays toggled together by the same index, with the loop bounded by the first; the
    /// same pairing holds for each Upgrade1/Upgrade2 pair below.
    /// </summary>
    public GameObject[] Upgrade_GlovesM1, Upgrade_GlovesM2;

    [Header("MALE2 GLOVES : ")]
    public GameObject[] Base_Gloves_M2;
    public GameObject[] Upgrade2_GlovesM1, Upgrade2_GlovesM2;

    [Header("FEMALE GLOVES : ")]
    public GameObject[] Base_Gloves_F;
    public GameObject[] Upgrade_GlovesF1, Upgrade_GlovesF2;

    [Header("MALE TATTOO : ")]
    public GameObject[] Base_Tattoo_M;
    /// <summary>
    /// Indexed directly by the male tattoo selection; entry 0 is never applied from Start because a
    /// zero selection is skipped.
    /// </summary>
    public Material[] Upgrade_TattoObjM1;
    [Header("MALE2 JEANS : ")]
    public GameObject[] Base_Tattoo_M2;
    public Material[] Upgrade2_TattoObjM1;
    [Header("FEMALE JEANS : ")]
    public GameObject[] Base_Tattoo_F;
    public Material[] Upgrade_TattoObjF;

    [Header("MALE JACKET : ")]
    public GameObject[] Base_Jacket_M;
    /// <summary>
    /// Indexed by the stored jacket selection minus one, unlike most other slots.
    /// </summary>
    public GameObject[] Upgrade_JacketObjM, Upgrade_JacketObjM2;

    [Header("MALE2 JACKET : ")]
    public GameObject[] Base_Jacket_M2;
    public GameObject[] Upgrade2_JacketObjM, Upgrade2_JacketObjM2;

    [Header("FEMALE JACKET : ")]
    public GameObject[] Base_Jacket_F;
    public GameObject[] Upgrade_JacketObjF1, Upgrade_JacketObjF2;

    [Header("MALE SHOE : ")]
    public GameObject[] ShoeBaseObjM;
    public GameObject[] Upgrade_ShoebjM1, Upgrade_ShoebjM2;

    [Header("MALE2 SHOE : ")]
    public GameObject[] ShoeBaseObjM2;
    public GameObject[] Upgrade2_ShoebjM1, Upgrade2_ShoebjM2;

    [Header("FEMALE SHOE : ")]
    public GameObject[] ShoeBaseObjF;
    public GameObject[] Upgrade_ShoebjF1, Upgrade_ShoebjF2;
    /// <summary>
    /// Shown or hidden by the female shoe selection in Set_SelectedShoesF.
    /// </summary>
    public GameObject ShoeBaseObjM1;

    private void Awake()
    {
        // Awake runs before any Start, so other scripts can use myScript from their own Start.
        myScript = this;
    }

    public void Start()
    {
        // GetInt returns 0 for a missing key, so on a first run no slot is applied and the scene
        // keeps its authored look.
        if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_HairM_Sel) != 0)
        {
            Set_SelectedHairBand();
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_GloveM_Sel) != 0)
        {
            Set_SelectedGloves();
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_TattooM_Sel) != 0)
        {
            Set_SelectedTattoo();
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_JacketsM_Sel) != 0)
        {
            Set_SelectedJackets();
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShoeM_Sel) != 0)
        {
            Set_SelectedShoes();
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_HairF_Sel) != 0)
        {
            Set_SelectedHairF();
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_GloveF_Sel) != 0)
        {
            Set_SelectedGlovesF();
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_TattooF_Sel) != 0)
        {
            Set_SelectedTattooF();
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_JacketsF_Sel) != 0)
        {
            Set_SelectedJacketsF();
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShoeF_Sel) != 0)
        {
            Set_SelectedShoesF();
        }

        if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_HairM2_Sel) != 0)
        {
            Set_SelectedHairBand2();
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_GloveM2_Sel) != 0)
        {
            Set_SelectedGloves2();
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_TattooM2_Sel) != 0)
        {
            Set_SelectedTattoo2();
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_JacketsM2_Sel) != 0)
        {
            Set_SelectedJackets2();
        }
        if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShoeM2_Sel) != 0)
        {
            Set_SelectedShoes2();
        }
    }

    // MALE
    public void Set_SelectedHairBand()  // BASE
    {
        // Renderer.materials hands back per-renderer instances, so copying into slot 0 changes
        // only this renderer and not the upgrade asset; with selection 2, Upgrade_HairMatM[2] is
        // copied onto each base hair mesh, and an index past the array's end throws.
        for (int i = 0; i < Base_Hair_M.Length; i++)
            Base_Hair_M[i].GetComponent<SkinnedMeshRenderer>().materials[0].CopyPropertiesFromMaterial(Upgrade_HairMatM[PlayerPrefs.GetInt(MyGamePrefs.Upgrade_HairM_Sel)]);
    }
    public void Set_SelectedHairBand2()
    {
        // Only this method null-checks its entries, so gaps in these arrays are allowed here and
        // nowhere else.
        for (int i = 0; i < Upgrade2_HairM1.Length; i++)
        {
            // With selection 1 and three entries, index 1 is shown and indices 0 and 2 hidden; a
            // selection at or past the length hides all of them.
            if (i == PlayerPrefs.GetInt(MyGamePrefs.Upgrade_HairM2_Sel))
            {
                if (Upgrade2_HairM1[i] != null) Upgrade2_HairM1[i].gameObject.SetActive(true);
                if (Upgrade2_HairM2[i] != null) Upgrade2_HairM2[i].gameObject.SetActive(true);
            }
            else
            {
                if (Upgrade2_HairM1[i] != null) Upgrade2_HairM1[i].gameObject.SetActive(false);
                if (Upgrade2_HairM2[i] != null) Upgrade2_HairM2[i].gameObject.SetActive(false);
            }
        }
    }

    // FEMALE
    public void Set_SelectedHairF()
    {
        // Same one-of-many toggle as the male2 hair, but each entry in both arrays must be
        // assigned.
        for (int i = 0; i < Upgrade_HairF1.Length; i++)
        {
            if (i == PlayerPrefs.GetInt(MyGamePrefs.Upgrade_HairF_Sel))
            {
                Upgrade_HairF1[i].gameObject.SetActive(true);
                Upgrade_HairF2[i].gameObject.SetActive(true);
            }
            else
            {
                Upgrade_HairF1[i].gameObject.SetActive(false);
                Upgrade_HairF2[i].gameObject.SetActive(false);
            }
        }
    }

    public void Set_SelectedGloves()
    {
        // Both glove arrays switch on the same index, so a pair always shows or hides together.
        for (int i = 0; i < Upgrade_GlovesM1.Length; i++)
        {
            if (i == PlayerPrefs.GetInt(MyGamePrefs.Upgrade_GloveM_Sel))
            {
                Upgrade_GlovesM1[i].gameObject.SetActive(true);
                Upgrade_GlovesM2[i].gameObject.SetActive(true);
            }
            else
            {
                Upgrade_GlovesM1[i].gameObject.SetActive(false);
                Upgrade_GlovesM2[i].gameObject.SetActive(false);
            }
        }
    }
    public void Set_SelectedGloves2()
    {
        // Reads the second male's glove key, not the first male's, so the two rigs keep
        // independent selections.
        for (int i = 0; i < Upgrade2_GlovesM1.Length; i++)
        {
            if (i == PlayerPrefs.GetInt(MyGamePrefs.Upgrade_GloveM2_Sel))
            {
                Upgrade2_GlovesM1[i].gameObject.SetActive(true);
                Upgrade2_GlovesM2[i].gameObject.SetActive(true);
            }
            else
            {
                Upgrade2_GlovesM1[i].gameObject.SetActive(false);
                Upgrade2_GlovesM2[i].gameObject.SetActive(false);
            }
        }
    }

    public void Set_SelectedGlovesF()
    {
        // A selection outside the array range leaves every female glove object hidden.
        for (int i = 0; i < Upgrade_GlovesF1.Length; i++)
        {
            if (i == PlayerPrefs.GetInt(MyGamePrefs.Upgrade_GloveF_Sel))
            {
                Upgrade_GlovesF1[i].gameObject.SetActive(true);
                Upgrade_GlovesF2[i].gameObject.SetActive(true);
            }
            else
            {
                Upgrade_GlovesF1[i].gameObject.SetActive(false);
                Upgrade_GlovesF2[i].gameObject.SetActive(false);
            }
        }
    }

    public void Set_SelectedTattoo()
    {
        // Only material slot 0 of each base tattoo renderer is overwritten; any other slots keep
        // their current material.
        for (int i = 0; i < Base_Tattoo_M.Length; i++)
            Base_Tattoo_M[i].GetComponent<SkinnedMeshRenderer>().materials[0].CopyPropertiesFromMaterial(Upgrade_TattoObjM1[PlayerPrefs.GetInt(MyGamePrefs.Upgrade_TattooM_Sel)]);
    }
    public void Set_SelectedTattoo2()
    {
        // Same material copy as the male tattoo, driven by the second male's own key and material
        // array.
        for (int i = 0; i < Base_Tattoo_M2.Length; i++)
            Base_Tattoo_M2[i].GetComponent<SkinnedMeshRenderer>().materials[0].CopyPropertiesFromMaterial(Upgrade2_TattoObjM1[PlayerPrefs.GetInt(MyGamePrefs.Upgrade_TattooM2_Sel)]);
    }
    public void Set_SelectedTattooF()
    {
        // The female selection indexes Upgrade_TattoObjF directly, so selection n needs at least
        // n+1 materials.
        for (int i = 0; i < Base_Tattoo_F.Length; i++)
            Base_Tattoo_F[i].GetComponent<SkinnedMeshRenderer>().materials[0].CopyPropertiesFromMaterial(Upgrade_TattoObjF[PlayerPrefs.GetInt(MyGamePrefs.Upgrade_TattooF_Sel)]);
    }

    public void Set_SelectedJackets()
    {
        for (int i = 0; i < Upgrade_JacketObjM.Length; i++)
        {
            // The minus one shifts the stored value: selection 1 shows index 0, selection 3 shows
            // index 2, and a selection of 0 would hide all of them.
            if (i == PlayerPrefs.GetInt(MyGamePrefs.Upgrade_JacketsM_Sel) - 1)
            {
                Upgrade_JacketObjM[i].gameObject.SetActive(true);
                Upgrade_JacketObjM2[i].gameObject.SetActive(true);
            }
            else
            {
                Upgrade_JacketObjM[i].gameObject.SetActive(false);
                Upgrade_JacketObjM2[i].gameObject.SetActive(false);
            }
        }
    }
    
    public void Set_SelectedJackets2()
    {
        for (int i = 0; i < Upgrade2_JacketObjM.Length; i++)
        {
            // Uses the same minus-one offset as the first male's jackets.
            if (i == PlayerPrefs.GetInt(MyGamePrefs.Upgrade_JacketsM2_Sel) - 1)
            {
                Upgrade2_JacketObjM[i].gameObject.SetActive(true);
                Upgrade2_JacketObjM2[i].gameObject.SetActive(true);
                // Whenever an upgrade jacket is shown, every base jacket of the second male is
                // hidden; nothing in this method turns them back on, and if no index matches they
                // are left as they were.
                for (int j = 0; j < Base_Jacket_M2.Length; j++)
                {
                    Base_Jacket_M2[j].gameObject.SetActive(false);
                }
            }
            else
            {
                Upgrade2_JacketObjM[i].gameObject.SetActive(false);
                Upgrade2_JacketObjM2[i].gameObject.SetActive(false);
            }
        }
    }

    public void Set_SelectedJacketsF()
    {
        for (int i = 0; i < Upgrade_JacketObjF1.Length; i++)
        {
            // Female jackets compare the selection directly, without the minus-one offset used for
            // the male jackets.
            if (i == PlayerPrefs.GetInt(MyGamePrefs.Upgrade_JacketsF_Sel))
            {
                Upgrade_JacketObjF1[i].gameObject.SetActive(true);
                Upgrade_JacketObjF2[i].gameObject.SetActive(true);
            }
            else
            {
                Upgrade_JacketObjF1[i].gameObject.SetActive(false);
                Upgrade_JacketObjF2[i].gameObject.SetActive(false);
            }
        }
    }

    public void Set_SelectedShoes()
    {
        for (int i = 0; i < Upgrade_ShoebjM1.Length; i++)
        {
            // Selection 2 shows index 2 in both shoe arrays and hides all the others.
            if (i == PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShoeM_Sel))
            {
                Upgrade_ShoebjM1[i].gameObject.SetActive(true);
                Upgrade_ShoebjM2[i].gameObject.SetActive(true);
            }
            else
            {
                Upgrade_ShoebjM1[i].gameObject.SetActive(false);
                Upgrade_ShoebjM2[i].gameObject.SetActive(false);
            }
        }
    }

    public void Set_SelectedShoes2()
    {
        for (int i = 0; i < Upgrade2_ShoebjM1.Length; i++)
        {
            // Reads the second male's shoe key; the arrays are bounded by Upgrade2_ShoebjM1.
            if (i == PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShoeM2_Sel))
            {
                Upgrade2_ShoebjM1[i].gameObject.SetActive(true);
                Upgrade2_ShoebjM2[i].gameObject.SetActive(true);
            }
            else
            {
                Upgrade2_ShoebjM1[i].gameObject.SetActive(false);
                Upgrade2_ShoebjM2[i].gameObject.SetActive(false);
            }
        }
    }
    public void Set_SelectedShoesF()
    {
        for (int i = 0; i < Upgrade_ShoebjF1.Length; i++)
        {
            // Same one-of-many toggle as the other shoe slots, driven by the female shoe key.
            if (i == PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShoeF_Sel))
            {
                Upgrade_ShoebjF1[i].gameObject.SetActive(true);
                Upgrade_ShoebjF2[i].gameObject.SetActive(true);
            }
            else
            {
                Upgrade_ShoebjF1[i].gameObject.SetActive(false);
                Upgrade_ShoebjF2[i].gameObject.SetActive(false);
            }

            // Checked on every pass with the same result: a selection above 1 hides ShoeBaseObjM1,
            // and 0 or 1 shows it. It runs only when Upgrade_ShoebjF1 has entries.
            if (PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShoeF_Sel) > 1)
            {
                ShoeBaseObjM1.gameObject.SetActive(false);
            }
            else
            {
                ShoeBaseObjM1.gameObject.SetActive(true);
            }
        }
    }

}
