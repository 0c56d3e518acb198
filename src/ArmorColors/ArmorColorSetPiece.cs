/*
 * Tints an armor piece with up to three dyes. In Awake, each of the three color names chosen in
 * the inspector is turned into a dye through PlayerItemManager. Awake then finds the child objects
 * for the primary, secondary and tertiary parts by name and sets each part's material color.
 * SetMeshColors is public, so other code can assign new dyes through the properties and call it
 * again.
 */
using System;
using System.Linq;
using UnityEngine;

namespace ArmorColors {
    public class ArmorColorSetPiece : MonoBehaviour {
        public ColorsToSet PrimaryColor;
        public ColorsToSet SecondaryColor;
        public ColorsToSet TertiaryColor;

        public PlayerItems.ArmorDye PrimaryDye { get; set; }
        public PlayerItems.ArmorDye SecondaryDye { get; set; }
        public PlayerItems.ArmorDye TertiaryDye { get; set; }
        private GameObject PrimaryMesh;
        private GameObject SecondaryMesh;
        private GameObject TertiaryMesh;

        private Color SetColor;
        private Renderer Rend;

        private void Awake() {
            PrimaryDye = PlayerItems.PlayerItemManager.GetDyeFromEnum(PrimaryColor);
            SecondaryDye = PlayerItems.PlayerItemManager.GetDyeFromEnum(SecondaryColor);
            TertiaryDye = PlayerItems.PlayerItemManager.GetDyeFromEnum(TertiaryColor);

            GrabChildMeshes();

            SetMeshColors();
        }

        private void GrabChildMeshes() {
            for(int i = 0;i<transform.childCount;i++) {
                // The else-if chain lets one child fill at most one slot, and the null checks keep
                // the first child whose name matches each suffix.
                if (PrimaryMesh == null && transform.GetChild(i).name.Contains("_Primary_MESH"))
                    PrimaryMesh = transform.GetChild(i).gameObject;
                else if (SecondaryMesh == null && transform.GetChild(i).name.Contains("_Secondary_MESH"))
                    SecondaryMesh = transform.GetChild(i).gameObject;
                else if (TertiaryMesh == null && transform.GetChild(i).name.Contains("_Tertiary_MESH"))
                    TertiaryMesh = transform.GetChild(i).gameObject;
            }
        }

        /// <summary>
        /// A slot with no matching child or no dye is skipped and keeps its current color.
        /// </summary>
        public void SetMeshColors() {
            if(PrimaryMesh != null && PrimaryDye != null) {
                Renderer rend = PrimaryMesh.GetComponent<Renderer>();
                // Renderer.material gives this renderer its own material copy, so other objects
                // that share the same material are not tinted.
                rend.material.SetColor("_Color", PrimaryDye.Color.Color);
            }
            if (SecondaryMesh != null && SecondaryDye != null) {
                Renderer rend = SecondaryMesh.GetComponent<Renderer>();
                rend.material.SetColor("_Color", SecondaryDye.Color.Color);
            }

            if (TertiaryMesh != null && TertiaryDye != null) {
                Renderer rend = TertiaryMesh.GetComponent<Renderer>();
                rend.material.SetColor("_Color", TertiaryDye.Color.Color);
            }
        }
    }
}
