/*
 * Sets one material slot on each of two skinned renderers, a head cover and a dress, from
 * inspector lists. Each chosen index is saved in PlayerPrefsAll: Start and OnEnable read, wrap and
 * apply it, and the two Change methods step it, wrap it, apply it and save it back.
 */
using UnityEngine;

public class PlayerConfig : MonoBehaviour {
	public SkinnedMeshRenderer HeadCoverModel;
	/// <summary>
	/// Which entry of the renderer's materials array gets replaced.
	/// </summary>
	public int HeadCoverMaterialIndex;
	public Material [] HeadCovers;
	private int HeadCoverIndex;
	
	public string __________;
	
	public SkinnedMeshRenderer DressModel;
	public int DressMaterialIndex;
	public Material [] Dresses;
	private int DressIndex;
	
	void Start() {
		HeadCoverIndex = PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.HeadCoverIndex);
		HeadCoverIndex = FixIndex (HeadCovers.Length, HeadCoverIndex);
		ApplyFromIndex(HeadCoverModel, HeadCovers, HeadCoverMaterialIndex, HeadCoverIndex);
		
		
		DressIndex = PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.DressIndex);
		DressIndex = FixIndex (Dresses.Length, DressIndex);
		ApplyFromIndex(DressModel, Dresses, DressMaterialIndex, DressIndex);
		
	}
	
	void OnEnable() {
		Start ();
	}
	
	/// <summary>
	/// The renderer hands out a copy of its materials array, so the slot is changed in the copy and
	/// the whole array assigned back. It returns early for a missing renderer, a slot past the end
	/// or an empty list.
	/// </summary>
	void ApplyFromIndex (SkinnedMeshRenderer model, Material [] materials, int materialIndex, int chosenIndex) {
		if (!model || materialIndex >= model.materials.Length || materials.Length == 0) {
			return;
		}
		Material [] temp = model.materials;
		temp[materialIndex] = materials [chosenIndex];
		model.materials = temp;
	}
	
	void ChangeHeadCover(int direction) {
		int currentIndex = PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.HeadCoverIndex);
		// Direction 0 steps back; any other value steps forward.
		currentIndex = direction == 0? currentIndex - 1: currentIndex + 1 ;
		currentIndex = FixIndex(HeadCovers.Length, currentIndex);
		ApplyFromIndex(HeadCoverModel, HeadCovers, HeadCoverMaterialIndex, currentIndex);
		PlayerPrefsAll.SaveItemsInPrefs(PlayerPrefsAll.HeadCoverIndex, currentIndex);
	}
	
	void ChangeDress(int direction) {
		int currentIndex = PlayerPrefsAll.ReadItemsInPrefs(PlayerPrefsAll.DressIndex);
		currentIndex = direction == 0? currentIndex - 1: currentIndex + 1 ;
		currentIndex = FixIndex(Dresses.Length, currentIndex);
		ApplyFromIndex(DressModel, Dresses, DressMaterialIndex, currentIndex);
		PlayerPrefsAll.SaveItemsInPrefs(PlayerPrefsAll.DressIndex, currentIndex);
	}
	
	/// <summary>
	/// Wraps by one step only: with length 4, -1 gives 3, 4 gives 0 and 2 stays 2. With an empty
	/// list it can give -1, but ApplyFromIndex returns before using it.
	/// </summary>
	int FixIndex (int length, int index) {
		int result = index;
		if (result < 0) {
			result = length - 1;
		}
		else if (result >= length) {
			result = 0;
		}
		return result;
	}
}
