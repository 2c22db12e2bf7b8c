// Stand-in for the Unity editor's scenes and prefabs: builds in code what the editor would hold
// (the intro, the poker room with every marker the scripts look up, the level scene) and the
// prefabs, with blank placeholder art. Every object gets its own position, so the text screen can
// tell which marker an object sits on.
using System.Reflection;
using UnityEngine;

namespace Host
{
	public static class Scenes
	{
		static int _placed;

		public static void Register()
		{
			Engine.RegisterScene(0, BuildIntro);
			Engine.RegisterScene(1, BuildPokerRoom);
			Engine.RegisterScene(2, BuildLevel);
		}

		static GameObject Make(string name, Transform parent)
		{
			GameObject go = new GameObject(name);
			_placed++;
			go.transform.position = new Vector3(_placed, 0, 0);
			go.transform.parent = parent;
			return go;
		}

		/// <summary>
		/// A Unity prefab is an asset outside any scene, but this one starts as a scene object that
		/// Engine.MakePrefab then takes out of the object list. Components added to it afterwards,
		/// as on the dealer and players below, stay on the prefab.
		/// </summary>
		static GameObject Prefab<T>(string name) where T : Component, new()
		{
			GameObject go = new GameObject(name);
			go.AddComponent<T>();
			return Engine.MakePrefab(go);
		}

		static void BuildIntro()
		{
			Make("Intro", null).AddComponent<Intro>();
		}

		static void BuildPokerRoom()
		{
			GameObject game = Make("Game", null);
			GameControllerPoker controller = game.AddComponent<GameControllerPoker>();
			// GUISkin is an empty class among these stubs, so these three skins carry no styles,
			// unlike Unity's GUISkin.
			controller.guiskinset = new GUISkin[] { new GUISkin(), new GUISkin(), new GUISkin() };
			controller.PokerControllerPrefab = PokerControllerPrefab();

			Make("Main Camera", null).AddComponent<Camera>();
			Make("HUD_GameOver", Make("HUD", null).transform).AddComponent<GUITexture>();
			Make("LiveCards", null);

			Transform room = Make("PokerRoom", null).transform;
			Transform table = Make("TablePlane", Make("PokerTableMarkers", room).transform).transform;
			Make("Seat1", table);
			for (int seat = 2; seat <= 5; seat++)
			{
				Transform marker = Make("Seat" + seat, table).transform;
				Make("NameTag", marker);
				Make("DealerButton", marker);
			}
			Make("PokerControllerArea", table);
			Make("DealerNameTag", table).AddComponent<MeshRenderer>();
			Make("DealerButton", table).AddComponent<MeshRenderer>();
			foreach (string source in new[] { "DealerDeckAreaShuffleSoundSource", "PokerChipsAreaSoundSource", "CommunityCardsAreaSoundSource",
				"Seat2SoundSource", "Seat3SoundSource", "Seat4SoundSource", "Seat5SoundSource" })
			{
				Make(source, table).AddComponent<AudioSource>();
			}

			Transform cards = Make("CardLocations", table).transform;
			Make("CardDeckStart_0", cards);
			for (int i = 0; i < 5; i++)
			{
				Make("CommunityCard_" + i, cards);
			}
			for (int i = 0; i < 3; i++)
			{
				Make("BurnCard_" + i, cards);
			}
			for (int seat = 2; seat <= 5; seat++)
			{
				foreach (string place in new[] { "FaceDown_", "FaceUp_", "Showdown_" })
				{
					Make("Seat" + seat + place + 0, cards);
					Make("Seat" + seat + place + 1, cards);
				}
			}

			Transform views = Make("CameraTransforms", room).transform;
			foreach (string view in new[] { "Camera1", "Camera2", "Camera3", "CameraToggle1", "CameraToggle2" })
			{
				Make(view, views);
			}
		}

		/// <summary>
		/// Every public GameObject field of PokerController is set: players, dealer and name tag by
		/// their own prefabs, and each card and chip by a blank placeholder named as its field.
		/// </summary>
		static GameObject PokerControllerPrefab()
		{
			GameObject dealer = Prefab<PokerDealerController>("PokerDealer");
			dealer.AddComponent<PokerDealerControllerMulti>();
			GameObject player = Prefab<PokerPlayer>("PokerPlayer");
			player.AddComponent<PokerPlayerController>();
			GameObject npc = Prefab<PokerPlayer>("PokerNPC");
			npc.AddComponent<PokerNPCController>();

			GameObject prefab = Prefab<PokerController>("PokerController");
			PokerController controller = prefab.GetComponent<PokerController>();
			controller.PokerDealer = dealer;
			controller.PokerPlayer = player;
			controller.PokerNPC = npc;
			controller.PokerNameTag = Prefab<TextMesh>("PokerNameTag");
			foreach (FieldInfo field in typeof(PokerController).GetFields())
			{
				if (field.Name.StartsWith("PokerCard_"))
				{
					field.SetValue(controller, Prefab<MeshRenderer>(field.Name));
				}
				else if (field.Name.StartsWith("PokerChip_"))
				{
					GameObject chip = Prefab<CasinoChip>(field.Name);
					chip.AddComponent<MeshRenderer>();
					field.SetValue(controller, chip);
				}
			}
			return prefab;
		}

		static void BuildLevel()
		{
			GameController controller = Make("GameController", null).AddComponent<GameController>();
			controller.Player = Prefab<MeshRenderer>("Player");
			controller.PlayerCircle = Prefab<MeshRenderer>("PlayerCircle");
			controller.PlayerCamera = Prefab<Camera>("PlayerCamera");
			controller.PlayerHUD = Engine.MakePrefab(new GameObject("PlayerHUD"));
			controller.NPCT1 = Prefab<MeshRenderer>("NPCT1");

			Transform paths = Make("Paths", null).transform;
			Make("PlayerStart", paths);
			Make("AIPath", Make("AIPaths", paths).transform);
		}
	}
}
