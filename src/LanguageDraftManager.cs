/*
 * Stores the game's interface text in two languages and returns one string per request. In every
 * entry, index 0 holds the English text and index 1 the Portuguese text. Fixed labels live in a
 * dictionary keyed by name, which Initialize fills. Rotating tips live in a list addressed by
 * position, which InitializeTips fills. Both stores start as null, and Get, GetTipCount and GetTip
 * each fill their own store on first use, so callers need no set-up call. A missing label key, or
 * a tip index past the end, is logged through Unity's Debug and answered with a fallback string
 * instead of an exception.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Because the class is static, both stores are shared by every caller for as long as the program
/// runs. Nothing resets them except another call to Initialize or InitializeTips.
/// </summary>
public static class LanguageDraftManager {

	/// <summary>
	/// Maps a label key to its translations. It stays null until Initialize runs, and Get tests
	/// that null to decide whether to build it. In every entry the key is also passed as the
	/// Draft's own name, but only the key is used for lookup.
	/// </summary>
	static Dictionary<string, Draft> LocalizationsDictionary;
	/// <summary>
	/// Holds the tips in order, so a tip's position in this list is the tipIndex that GetTip takes.
	/// It stays null until InitializeTips runs.
	/// </summary>
	static List<Draft> Tip_LocalizationList;

		/// <summary>
		/// Pairs a name with one string per language index. The class is private, so code outside
		/// this class only ever receives plain strings.
		/// </summary>
		private class Draft{
		/// <summary>
		/// For labels this repeats the dictionary key. For tips it holds the position written as
		/// text, "0" through "18". Neither Get nor GetTip reads it.
		/// </summary>
		public string DraftString;
		/// <summary>
		/// Has two elements in every entry built here, English then Portuguese. Any language index
		/// other than 0 or 1 therefore throws IndexOutOfRangeException in Get and GetTip.
		/// </summary>
		public string[] localizations;

			/// <summary>
			/// Copies the strings into a new array of the same length. Replacing an element of the
			/// caller's array later does not change the stored translations. A null array throws at
			/// local.Length.
			/// </summary>
			public Draft(string draftname,string[] local){
		DraftString=draftname;
		localizations=new string[local.Length];

			for(int i=0;i<local.Length;i++){
				localizations[i]=local[i];
			}

			}
		}

	/// <summary>
	/// Builds a fresh dictionary on each call and replaces the old one. Calling it twice therefore
	/// never runs into the old keys. Within one call, Dictionary.Add throws ArgumentException on a
	/// repeated key, so each new entry needs a key not already used in this list.
	/// </summary>
	public static void Initialize(){
		// The field is assigned before any Add runs. If an Add threw, the field would already be
		// non-null but only partly filled, and Get would not try to build it again.
		LocalizationsDictionary=new Dictionary<string, Draft> ();

		// Each line repeats the key as the Draft name and lists the English text first, then the
		// Portuguese. Adding a language would mean adding a third string to every entry and to
		// every tip.
		LocalizationsDictionary.Add ("general_button_back",new Draft("general_button_back",new string[]{"BACK","VOLTAR"}));
		LocalizationsDictionary.Add ("general_button_morecrystals",new Draft("general_button_morecrystals",new string[]{"get more crystals","mais cristais"}));
		// Holds the same texts as mainmenu_stats_title further down. The two are separate keys, so
		// editing one leaves the other unchanged.
		LocalizationsDictionary.Add ("mainmenu_button_stats",new Draft("mainmenu_button_stats",new string[]{"STATS","PLACAR"}));
		LocalizationsDictionary.Add ("mainmenu_button_more",new Draft("mainmenu_button_more",new string[]{"MORE","MAIS"}));
		LocalizationsDictionary.Add ("mainmenu_button_store",new Draft("mainmenu_button_store",new string[]{"STORE","LOJA"}));
		LocalizationsDictionary.Add ("mainmenu_button_removeads",new Draft("mainmenu_button_removeads",new string[]{"REMOVE ADS","REMOVER ADS"}));
		LocalizationsDictionary.Add ("mainmenu_button_freecrystals",new Draft("mainmenu_button_freecrystals",new string[]{"FREE","GRÁTIS"}));
		LocalizationsDictionary.Add ("mainmenu_button_gift",new Draft("mainmenu_button_gift",new string[]{"GIFT","PRESENTE"}));
		LocalizationsDictionary.Add ("mainmenu_button_taptoplay",new Draft("mainmenu_button_taptoplay",new string[]{"TAP TO PLAY","TOQUE PARA JOGAR"}));

		LocalizationsDictionary.Add ("mainmenu_options_title_options",new Draft("mainmenu_options_title_options",new string[]{"OPTIONS","OPÇÕES"}));	
		LocalizationsDictionary.Add ("mainmenu_options_title_sound",new Draft("mainmenu_options_title_sound",new string[]{"SOUND","SOM"}));	
		LocalizationsDictionary.Add ("mainmenu_options_title_other",new Draft("mainmenu_options_title_other",new string[]{"OTHER","OUTROS"}));	
		LocalizationsDictionary.Add ("mainmenu_options_title_language",new Draft("mainmenu_options_title_language",new string[]{"LANGUAGE","LINGUAGEM"}));	

		LocalizationsDictionary.Add ("mainmenu_options_fx",new Draft("mainmenu_options_fx",new string[]{"FX","EFEITOS"}));	
		LocalizationsDictionary.Add ("mainmenu_options_music",new Draft("mainmenu_options_music",new string[]{"MUSIC","MÚSICA"}));
		// The text is the same in both languages, but both strings are still needed, because index
		// 1 reads the second slot directly.
		LocalizationsDictionary.Add ("mainmenu_options_tutorial",new Draft("mainmenu_options_tutorial",new string[]{"TUTORIAL","TUTORIAL"}));
		LocalizationsDictionary.Add ("mainmenu_options_high_graphics",new Draft("mainmenu_options_high_graphics",new string[]{"HIGH QUALITY GRAPHICS","GRÁFICOS EM ALTA QUALIDADE"}));
		// The language names appear in both languages. For example,
		// Get("mainmenu_options_high_portuguese", 0) returns "PORTUGUESE" and index 1 returns
		// "PORTUGUÊS".
		LocalizationsDictionary.Add ("mainmenu_options_high_english",new Draft("mainmenu_options_high_english",new string[]{"ENGLISH","INGLÊS"}));		
		LocalizationsDictionary.Add ("mainmenu_options_high_portuguese",new Draft("mainmenu_options_high_portuguese",new string[]{"PORTUGUESE","PORTUGUÊS"}));

		LocalizationsDictionary.Add ("mainmenu_stats_title",new Draft("mainmenu_stats_title",new string[]{"STATS","PLACAR"}));	
		LocalizationsDictionary.Add ("mainmenu_stats_minititle_bestscore",new Draft("mainmenu_stats_minititle_bestscore",new string[]{"BEST SCORE","MELHOR PONTUAÇÃO"}));
		LocalizationsDictionary.Add ("mainmenu_stats_score",new Draft("mainmenu_stats_score",new string[]{"SCORE","PONTUAÇÃO"}));	
		// Lookups use the key's exact spelling and case, because the dictionary uses the default
		// string comparer. A caller must pass "mainmenu_stats_distancy" exactly as written here.
		LocalizationsDictionary.Add ("mainmenu_stats_distancy",new Draft("mainmenu_stats_distancy",new string[]{"DISTANCE","DISTÂNCIA"}));	
		LocalizationsDictionary.Add ("mainmenu_stats_crystals",new Draft("mainmenu_stats_crystals",new string[]{"CRYSTALS","CRISTAIS"}));	
		LocalizationsDictionary.Add ("mainmenu_stats_minititle_totalscore",new Draft("mainmenu_stats_minititle_totalscore",new string[]{"TOTAL SCORE","PLACAR ACUMULADO"}));
		LocalizationsDictionary.Add ("mainmenu_stats_totalmatches",new Draft("mainmenu_stats_totalmatches",new string[]{"MATCHES","PARTIDAS"}));
		LocalizationsDictionary.Add ("mainmenu_stats_totalscore",new Draft("mainmenu_stats_totalscore",new string[]{"TOTAL SCORE","PONTUAÇÃO  TOTAL"}));
		LocalizationsDictionary.Add ("mainmenu_stats_totaldistancy",new Draft("mainmenu_stats_totaldistancy",new string[]{"TOTAL DISTANCE","DISTÂNCIA  TOTAL"}));
		LocalizationsDictionary.Add ("mainmenu_stats_totalcrystals",new Draft("mainmenu_stats_totalcrystals",new string[]{"TOTAL CRYSTALS","TOTAL DE CRISTAIS"}));
		
		LocalizationsDictionary.Add ("mainmenu_more_title",new Draft("mainmenu_more_title",new string[]{"MORE","MAIS"}));	
		// The same text is used for both language indexes here.
		LocalizationsDictionary.Add ("mainmenu_more_bllubyarcade_minititle",new Draft("mainmenu_more_bllubyarcade_minititle",new string[]{"BLLUBY ARCADE","BLLUBY ARCADE"}));	
		LocalizationsDictionary.Add ("mainmenu_more_bllubyarcade_text",new Draft("mainmenu_more_bllubyarcade_text",new string[]{"FREE GAME","JOGO GRÁTIS"}));	
		LocalizationsDictionary.Add ("mainmenu_more_energized_minititle",new Draft("mainmenu_more_energized_minititle",new string[]{"ENERGIZED DICE","ENERGIZED DICE"}));	
		LocalizationsDictionary.Add ("mainmenu_more_energized_text",new Draft("mainmenu_more_energized_text",new string[]{"FREE APP","APLICATIVO GRÁTIS"}));	
		LocalizationsDictionary.Add ("mainmenu_more_blluby_minititle",new Draft("mainmenu_more_blluby_minititle",new string[]{"BLLUBY GAME","BLLUBY GAME"}));	
		LocalizationsDictionary.Add ("mainmenu_more_blluby_text",new Draft("mainmenu_more_blluby_text",new string[]{"PUZZLE GAME","JOGO DESAFIANTE"}));	
		LocalizationsDictionary.Add ("mainmenu_more_crazy_minititle",new Draft("mainmenu_more_crazy_minititle",new string[]{"SAMPLE STUDIO GAMES","SAMPLE STUDIO GAMES"}));	
		LocalizationsDictionary.Add ("mainmenu_more_crazy_text",new Draft("mainmenu_more_crazy_text",new string[]{"WWW.SAMPLESTUDIO.EXAMPLE","WWW.SAMPLESTUDIO.EXAMPLE"}));	
		LocalizationsDictionary.Add ("mainmenu_more_thanks_text",new Draft("mainmenu_more_thanks_text",new string[]{"Thank's for playing our games!","Obrigado por jogar nossos jogos!"}));	

		LocalizationsDictionary.Add ("mainmenu_freecrystals_title",new Draft("mainmenu_freecrystals_title",new string[]{"FREE CRYSTALS?","CRISTAIS GRÁTIS?"}));	
		// This message is stored as three consecutive keys, part1 to part3. The amount in part2 is
		// its own entry and reads the same in both languages.
		LocalizationsDictionary.Add ("mainmenu_freecrystals_text_part1",new Draft("mainmenu_freecrystals_text_part1",new string[]{"DO YOU WANT TO WATCH A MOVIE AND RECIEVE","GOSTARIA DE VER UM VIDEO E RECEBER"}));	
		LocalizationsDictionary.Add ("mainmenu_freecrystals_text_part2",new Draft("mainmenu_freecrystals_text_part2",new string[]{"5000","5000"}));	
		LocalizationsDictionary.Add ("mainmenu_freecrystals_text_part3",new Draft("mainmenu_freecrystals_text_part3",new string[]{"CRYSTALS?","CRISTAIS?"}));	
		LocalizationsDictionary.Add ("mainmenu_freecrystals_confirm_button",new Draft("mainmenu_freecrystals_confirm_button",new string[]{"CONFIRM","CONFIRMAR"}));	
		
		LocalizationsDictionary.Add ("mainmenu_tip_title",new Draft("mainmenu_tip_title",new string[]{"TIP","DICA"}));	
		LocalizationsDictionary.Add ("mainmenu_tip_loading",new Draft("mainmenu_tip_loading",new string[]{"loading...","carregando..."}));	


		LocalizationsDictionary.Add ("mainmenu_store_title",new Draft("mainmenu_store_title",new string[]{"STORE","LOJA"}));	
		LocalizationsDictionary.Add ("mainmenu_store_morebutton",new Draft("mainmenu_store_morebutton",new string[]{"MORE","MAIS"}));	
		LocalizationsDictionary.Add ("mainmenu_store_scoremulti_minititle",new Draft("mainmenu_store_scoremulti_minititle",new string[]{"SCORE MULTIPLAYER","MULTIPLICADOR DE PLACAR"}));	
		// These keys contain upper-case words, and the comparer is case-sensitive.
		// Get("mainmenu_store_magnet_minititle", 0) would miss, log an error and return an empty
		// string.
		LocalizationsDictionary.Add ("mainmenu_store_MAGNET_minititle",new Draft("mainmenu_store_MAGNET_minititle",new string[]{"MAGNET POWER-UP","IMÃ SUPER PODER"}));	
		LocalizationsDictionary.Add ("mainmenu_store_CRYSTAL_minititle",new Draft("mainmenu_store_CRYSTAL_minititle",new string[]{"CRYSTAL POWER-UP","CRISTAL DUPLO SUPER PODER"}));	
		LocalizationsDictionary.Add ("mainmenu_store_GHOST_minititle",new Draft("mainmenu_store_GHOST_minititle",new string[]{"GHOST POWER-UP","FANTASMA SUPER PODER"}));	
		LocalizationsDictionary.Add ("mainmenu_store_ROCKET_minititle",new Draft("mainmenu_store_ROCKET_minititle",new string[]{"ROCKET BOOST","IMPULSO DE FOGUETE"}));	

		// Five keys below carry identical text. Each still needs its own entry, because lookup is
		// only by key and never falls back to a shared string.
		LocalizationsDictionary.Add ("mainmenu_store_scoremulti_text",new Draft("mainmenu_store_scoremulti_text",new string[]{"power-up lasts longer","super poder permanece por mais tempo"}));	
		LocalizationsDictionary.Add ("mainmenu_store_MAGNET_text",new Draft("mainmenu_store_MAGNET_text",new string[]{"power-up lasts longer","super poder permanece por mais tempo"}));	
		LocalizationsDictionary.Add ("mainmenu_store_CRYSTAL_text",new Draft("mainmenu_store_CRYSTAL_text",new string[]{"power-up lasts longer","super poder permanece por mais tempo"}));	
		LocalizationsDictionary.Add ("mainmenu_store_GHOST_text",new Draft("mainmenu_store_GHOST_text",new string[]{"power-up lasts longer","super poder permanece por mais tempo"}));	
		LocalizationsDictionary.Add ("mainmenu_store_ROCKET_text",new Draft("mainmenu_store_ROCKET_text",new string[]{"power-up lasts longer","super poder permanece por mais tempo"}));	


		// The store2 keys are separate from the mainmenu_store keys above. Only three items have a
		// store2_..._text entry.
		LocalizationsDictionary.Add ("mainmenu_store2_consumables_minititle",new Draft("mainmenu_store2_consumables_minititle",new string[]{"consumables (single use)","consumíveis (USO ÚNICO)"}));	

		LocalizationsDictionary.Add ("mainmenu_store2_MAGNET_text",new Draft("mainmenu_store2_MAGNET_text",new string[]{"CAN BE ACTIVATED AT ANYTIME","PODE SER ATIVADO A QUALQUER MOMENTO"}));	
		LocalizationsDictionary.Add ("mainmenu_store2_GHOST_text",new Draft("mainmenu_store2_GHOST_text",new string[]{"CAN BE ACTIVATED AT ANYTIME","PODE SER ATIVADO A QUALQUER MOMENTO"}));	
		LocalizationsDictionary.Add ("mainmenu_store2_ROCKET_text",new Draft("mainmenu_store2_ROCKET_text",new string[]{"CAN BE ACTIVATED AT ANYTIME","PODE SER ATIVADO A QUALQUER MOMENTO"}));	
		
		LocalizationsDictionary.Add ("mainmenu_getmorecrystals_1099_minititle",new Draft("mainmenu_getmorecrystals_1099_minititle",new string[]{"BEST DEAL!","O MELHOR NEGÓCIO!"}));	
		LocalizationsDictionary.Add ("mainmenu_getmorecrystals_999_minititle",new Draft("mainmenu_getmorecrystals_999_minititle",new string[]{"SECOND BEST DEAL!","SEGUNDO MELHOR NEGÓCIO!"}));	
		LocalizationsDictionary.Add ("mainmenu_getmorecrystals_499_minititle",new Draft("mainmenu_getmorecrystals_499_minititle",new string[]{"SMART CHOYCE!","ESCOLHA ESPERTA!"}));	
		LocalizationsDictionary.Add ("mainmenu_getmorecrystals_099_minititle",new Draft("mainmenu_getmorecrystals_099_minititle",new string[]{"VERY GOOD STUFF!","MUITO BOM!"}));	
		// Unlike the other entries, this text begins with ".000" rather than a word.
		LocalizationsDictionary.Add ("mainmenu_getmorecrystals_PRICE_TEXT",new Draft("mainmenu_getmorecrystals_PRICE_TEXT",new string[]{".000 crystals",".000 cristais"}));			
		LocalizationsDictionary.Add ("mainmenu_getmorecrystals_buybutton",new Draft("mainmenu_getmorecrystals_buybutton",new string[]{"BUY","COMPRE"}));	


		LocalizationsDictionary.Add ("mainmenu_getmorecrystals2_title",new Draft("mainmenu_getmorecrystals2_title",new string[]{"NOT ENOUGH CRYSTALS!","CRISTAIS INSUFICIENTES!"}));	
		LocalizationsDictionary.Add ("mainmenu_getmorecrystals2_TEXT",new Draft("mainmenu_getmorecrystals2_TEXT",new string[]{"CLICK BELOW AND GET MORE CRYSTALS!","CLIQUE ABAIXO E PEGUE MAIS CRISTAIS!"}));	


		// This group uses the upper-case prefix "INGAME_", while the pause and end-game keys
		// further down use lower-case "ingame_". Under the case-sensitive comparer these are
		// different prefixes.
		LocalizationsDictionary.Add ("INGAME_TUTORIAL_title",new Draft("INGAME_TUTORIAL_title",new string[]{"TUTORIAL","TUTORIAL"}));	
		LocalizationsDictionary.Add ("INGAME_TUTORIAL_next_button",new Draft("INGAME_TUTORIAL_next_button",new string[]{"NEXT","AVANÇAR"}));	
		LocalizationsDictionary.Add ("INGAME_TUTORIAL_play_button",new Draft("INGAME_TUTORIAL_play_button",new string[]{"PLAY","JOGAR"}));	
		LocalizationsDictionary.Add ("INGAME_TUTORIAL_escape_button",new Draft("INGAME_TUTORIAL_escape_button",new string[]{"ESCAPE","PULAR"}));	


		// Each tutorial page has a text1 key, and pages 1 to 9 also have a text2 key. Page 0 and
		// page 10 have only text1, so asking for "INGAME_TUTORIAL_text2_page0" logs "DRAFT NOT
		// FOUND" and returns an empty string.
		LocalizationsDictionary.Add ("INGAME_TUTORIAL_text1_page0",new Draft("INGAME_TUTORIAL_text1_page0",new string[]{"now i will teach you how to play crystal catcher.","agora eu vou lhe ensinar como jogar crystal catcher"}));	

		

		LocalizationsDictionary.Add ("INGAME_TUTORIAL_text1_page1",new Draft("INGAME_TUTORIAL_text1_page1",new string[]{"avoid obstacles","evite obstáculos"}));	
		LocalizationsDictionary.Add ("INGAME_TUTORIAL_text2_page1",new Draft("INGAME_TUTORIAL_text2_page1",new string[]{"sweep your finger horizontally to change your position.","deslize seu dedo horizontalmente para mudar de posição."}));	
		

		LocalizationsDictionary.Add ("INGAME_TUTORIAL_text1_page2",new Draft("INGAME_TUTORIAL_text1_page2",new string[]{"use the right element","use o elemento correto"}));	
		LocalizationsDictionary.Add ("INGAME_TUTORIAL_text2_page2",new Draft("INGAME_TUTORIAL_text2_page2",new string[]{"use the buttons below on the screen to switch the ball.","use os botões abaixo para trocar de bola."}));	
		

		// The same heading is repeated for pages 3 through 7 under separate keys, each paired with
		// a different text2 line.
		LocalizationsDictionary.Add ("INGAME_TUTORIAL_text1_page3",new Draft("INGAME_TUTORIAL_text1_page3",new string[]{"each ball is unique","cada bola é única"}));	
		LocalizationsDictionary.Add ("INGAME_TUTORIAL_text2_page3",new Draft("INGAME_TUTORIAL_text2_page3",new string[]{"use the iron ball against yellow brick walls.","use a bola de aço contra paredes de tijolos amarelos."}));	
		

		LocalizationsDictionary.Add ("INGAME_TUTORIAL_text1_page4",new Draft("INGAME_TUTORIAL_text1_page4",new string[]{"each ball is unique","cada bola é única"}));	
		LocalizationsDictionary.Add ("INGAME_TUTORIAL_text2_page4",new Draft("INGAME_TUTORIAL_text2_page4",new string[]{"use the fire ball against ice obstacles.","use a bola de fogo contra obstáculos de gelo."}));	


		LocalizationsDictionary.Add ("INGAME_TUTORIAL_text1_page5",new Draft("INGAME_TUTORIAL_text1_page5",new string[]{"each ball is unique","cada bola é única"}));	
		LocalizationsDictionary.Add ("INGAME_TUTORIAL_text2_page5",new Draft("INGAME_TUTORIAL_text2_page5",new string[]{"use the bubble to float above holes and fans.","use a bolha para flutuar sobre buracos e ventiladores."}));	


		LocalizationsDictionary.Add ("INGAME_TUTORIAL_text1_page6",new Draft("INGAME_TUTORIAL_text1_page6",new string[]{"each ball is unique","cada bola é única"}));	
		LocalizationsDictionary.Add ("INGAME_TUTORIAL_text2_page6",new Draft("INGAME_TUTORIAL_text2_page6",new string[]{"use the basket ball and sweep your finger vertically to jump above small objects.","use a bola de basquete e deslize seu dedo verticalmente  para pular sobre obstáculos pequenos."}));	



		LocalizationsDictionary.Add ("INGAME_TUTORIAL_text1_page7",new Draft("INGAME_TUTORIAL_text1_page7",new string[]{"each ball is unique","cada bola é única"}));	
		LocalizationsDictionary.Add ("INGAME_TUTORIAL_text2_page7",new Draft("INGAME_TUTORIAL_text2_page7",new string[]{"use the tennis ball to pass below and between small spaces.","use a bola de tênis para passar por pequenos espaços e por baixo de obstáculos."}));	



		LocalizationsDictionary.Add ("INGAME_TUTORIAL_text1_page8",new Draft("INGAME_TUTORIAL_text1_page8",new string[]{"collect crystals","colete cristais"}));	
		LocalizationsDictionary.Add ("INGAME_TUTORIAL_text2_page8",new Draft("INGAME_TUTORIAL_text2_page8",new string[]{"collect as many crystals and use it on the store to improve your power-ups.","colete todos os cristais que puder e use-os na loja para melhorar seus super poderes."}));	



		LocalizationsDictionary.Add ("INGAME_TUTORIAL_text1_page9",new Draft("INGAME_TUTORIAL_text1_page9",new string[]{"tutorial always available","tutorial sempre disponível"}));	
		LocalizationsDictionary.Add ("INGAME_TUTORIAL_text2_page9",new Draft("INGAME_TUTORIAL_text2_page9",new string[]{"this tutorial can be enabled again on the options screen on the mainmenu.","este tutorial pode ser habilitado novamente na tela de opções no menu principal."}));	
		


		LocalizationsDictionary.Add ("INGAME_TUTORIAL_text1_page10",new Draft("INGAME_TUTORIAL_text1_page10",new string[]{"enjoy the game. Have fun!","aproveite o jogo. divirta-se!"}));	



		// The pause and end-game labels below are the last dictionary entries. Their main-menu
		// button text matches between the two screens but is stored twice.
		LocalizationsDictionary.Add ("ingame_pause_title",new Draft("ingame_pause_title",new string[]{"PAUSED","PAUSADO"}));	
		LocalizationsDictionary.Add ("ingame_pause_resume_button",new Draft("ingame_pause_resume_button",new string[]{"resume","continuar"}));	
		LocalizationsDictionary.Add ("ingame_pause_restart_button",new Draft("ingame_pause_restart_button",new string[]{"restart","reiniciar"}));	
		LocalizationsDictionary.Add ("ingame_pause_mainmenu_button",new Draft("ingame_pause_mainmenu_button",new string[]{"main menu","menu principal"}));	



		LocalizationsDictionary.Add ("ingame_endgame_title",new Draft("ingame_endgame_title",new string[]{"end game","fim de jogo"}));	
		LocalizationsDictionary.Add ("ingame_endgame_playagain_button",new Draft("ingame_endgame_playagain_button",new string[]{"play again","jogar novamente"}));
		LocalizationsDictionary.Add ("ingame_endgame_mainmenu_button",new Draft("ingame_endgame_mainmenu_button",new string[]{"main menu","menu principal"}));	
		LocalizationsDictionary.Add ("ingame_endgame_score_text",new Draft("ingame_endgame_score_text",new string[]{"score:","pontos:"}));	
		LocalizationsDictionary.Add ("ingame_endgame_crystals_text",new Draft("ingame_endgame_crystals_text",new string[]{"crystals:","cristais:"}));	
		LocalizationsDictionary.Add ("ingame_endgame_distance_text",new Draft("ingame_endgame_distance_text",new string[]{"distance:","distância:"}));	


	}



	/// <summary>
	/// Builds the label store on first use, then looks up the key and returns the slot for the
	/// language index. For example, Get("general_button_back", 1) returns "VOLTAR". Note the
	/// argument order: key first, then language. GetTip takes the language first. A null key throws
	/// ArgumentNullException from TryGetValue.
	/// </summary>
	public static string Get(string draft,int indexLangParam){
		// Only null is tested, so once the dictionary exists it is never rebuilt here, even if
		// Initialize was interrupted.
		if (LocalizationsDictionary == null) Initialize ();//traduçoo nao inicializado, inicializa agora

		Draft d;
		// TryGetValue finds the key and fetches the Draft in one lookup, and it returns false
		// instead of throwing on a missing key.
		if (LocalizationsDictionary.TryGetValue (draft, out d)) {
			// The language index is used without a range check, so it must be 0 or 1.
			return d.localizations[indexLangParam];
		} else {
			// The logged message does not include the requested key, so finding which key missed
			// requires logging at the call site.
			Debug.LogError("DRAFT NOT FOUND");
			// The caller receives an empty string instead of an exception, and code can keep
			// running with the empty text.
			return string.Empty;
		}
	}



	/// <summary>
	/// Rebuilds the tip list from scratch. The order of the Add calls defines every tip's index.
	/// With 19 tips the valid indexes are 0 to 18. Inserting a tip in the middle shifts every later
	/// index by one.
	/// </summary>
	public static void InitializeTips(){
		// The list is assigned before it is filled, so the null tests in GetTipCount and GetTip
		// pass from this point on.
		Tip_LocalizationList=new List<Draft> ();
			// The Draft name "0" only mirrors this position. GetTip reaches the tip through the
			// list index, never through this name.
			Tip_LocalizationList.Add (new Draft("0",new string[]{"Your final score is made with distance and crystals.","Sua pontuação final é a soma da distância percorrida com a quantidade de cristais coletados."}));	
		Tip_LocalizationList.Add (new Draft("1",new string[]{"Go to the store and upgrade your power-ups. It helps you a lot.","Vá até a loja e aprimore seus super poderes. Eles ajudam muito."}));	
		Tip_LocalizationList.Add (new Draft("2",new string[]{"How about to collide with no obstacles? There is a power-up for that.","Que tal não colidir com nada? Existe um super poder para isto, FANTASMA!"}));	
		Tip_LocalizationList.Add (new Draft("3",new string[]{"How about to have a boost distance try to use the ROCKET BOOST.","Que tal ter uma vantagem na distância? Use o Impulso de Foguete!"}));	
		Tip_LocalizationList.Add (new Draft("4",new string[]{"Hey cowboy! Try high distances! There is an exclusive leaderboard for it.","Ei vaqueiro! Tente longas distâncias! Existe uma placar expecífico para esta pontuação."}));	
		Tip_LocalizationList.Add (new Draft("5",new string[]{"Catch crystals and supply the rocket fuel bar. Farther you go when you use the ROCKET BOOST.","Coletar cristais abastece a barra de combustível de foguete e mais longe você vai quando usar o IMPULSO DE FOGUETE."}));	
		Tip_LocalizationList.Add (new Draft("6",new string[]{"The basket ball jumps high, but not too high. Swipe your finger vertically e see how much.","A bola de basquete pula alto, mas não tão alto. Deslize seu dedo verticalmente e veja o quanto."}));	
		Tip_LocalizationList.Add (new Draft("7",new string[]{"Double Score power-up doubles the score when activated. Pay attention and collect some in your way.","O super poder de Dupla Pontuação dobra seu placar enquanto ativo. Preste atenção e colete um no seu caminho."}));	
		Tip_LocalizationList.Add (new Draft("8",new string[]{"Double crystal power-up doubles the number of crystals you get when activated. Pay attention and collect some in your way.","O super poder de Cristais em Dobro dobra a quantidade de cristais coletados enquanto ativo. Preste atenção e colete um no seu caminho."}));	
		Tip_LocalizationList.Add (new Draft("9",new string[]{"Magnet power-up catches all crystals in your way for you. Buy some in the store.","O super poder de imã coleta todos cristais em seu caminho para você. Compre um na loja."}));	
		Tip_LocalizationList.Add (new Draft("10",new string[]{"Upgrade your GHOST power-up and be invisible for much longer. Go to the store and use your crystals!","Melhore seu super poder fantasma e fique invisível por muito mais tempo. Vá até a loja e utilize seus cristais!"}));	
		Tip_LocalizationList.Add (new Draft("11",new string[]{"Catch crystals in double for much longer, go to the store and upgrade the Double Crystal power-up.","Colete cristais em dobro por muito mais tempo, vá até a loja e melhore o super poder de cristais em dobro."}));	
		Tip_LocalizationList.Add (new Draft("12",new string[]{"Upgrade your Rocket Boost power-up and get longer distance flying. Go to the store and spend some crystals on it.","Melhore seu impulso de foguete e viaje muito mais longe. Vá até a loja e utilize alguns cristais nisso."}));	
		Tip_LocalizationList.Add (new Draft("13",new string[]{"Upgrading the Double Score power-up allows you get double score for longer time. Do it on the store.","Melhorar seu super poder de dupla pontuação permite dobrar seu placar por muito mais tempo. Faça isso na loja já!"}));	
		Tip_LocalizationList.Add (new Draft("14",new string[]{"Collect many crystals, and use it to upgrade power-ups.","Colete muitos cristais e use-os para melhorar seus super poderes."}));	
		Tip_LocalizationList.Add (new Draft("15",new string[]{"No crystals? Get some at the store!","Não tem cristais? Compre alguns na loja!"}));	
		Tip_LocalizationList.Add (new Draft("16",new string[]{"Wants to get higher score? Go to store and upgrade the power-ups.","Quer melhorar suas pontuações? Vá até a loja e melhore seus super poderes."}));
		Tip_LocalizationList.Add (new Draft("17",new string[]{"Bubble does not float forever. Pay attention and change fast to another kind of ball.","A bolha não flutua para sempre. Preste atenção na barra de vida dela e mude logo para outra forma."}));	
		// This is the last tip, at index 18, so GetTipCount reports 19.
		Tip_LocalizationList.Add (new Draft("18",new string[]{"You always can get some free crystals. Stay tuned on the main menu. In the top some buttons warns you how to do it.","Você sempre pode conseguir uns cristais de graça. Fique ligado, no menu principal, na parte superior, alguns botões estarão disponíveis para lhe mostrar como."}));

	
	}

/// <summary>
/// Returns the number of tips, building the list first if needed. Valid tip indexes run from 0 to
/// this count minus one. With the 19 tips here that is 0 to 18, a range suited to choosing a tip at
/// random.
/// </summary>
public static int GetTipCount(){
	// Like Get, this tests only for null, so the list is built once and then reused.
	if (Tip_LocalizationList == null) InitializeTips ();//traduçoo nao inicializado, inicializa agora
		return Tip_LocalizationList.Count;
	}

	/// <summary>
	/// Takes the language index first and the tip index second, the reverse of Get's order. It
	/// returns the tip in the requested language, or an English error text when tipIndex is past
	/// the end.
	/// </summary>
	public static string GetTip(int indexLangParam,int tipIndex){
// Writes both indexes to the Unity log on every call, before any checks, so even failing requests
// appear in the log.
Debug.Log("GetTip indexlang: "+indexLangParam+" indexTip: "+tipIndex);
	// The list must exist before its Count is read on the next check.
	if (Tip_LocalizationList == null) InitializeTips ();//traduçoo nao inicializado, inicializa agora
		


					// Checks only the upper bound. With 19 tips, Count-1 is 18: tipIndex 19 is
					// caught here, and tipIndex 18 passes. A negative tipIndex is not caught here
					// and reaches the list indexer, which throws ArgumentOutOfRangeException.
					if(tipIndex>Tip_LocalizationList.Count-1){
						Debug.LogError("TIP REQUESTED is greater then the size of list.");
						// The error text is returned in place of a tip, in English whatever
						// language index was requested.
						return "ERROR GETTING TIP. index out of array size.";
					}
					// The indexer is reached only with a tipIndex no greater than the last
					// position.
					Draft d = Tip_LocalizationList[tipIndex];

					

					if (d!=null) {
			// Uses the same unchecked language index as Get. For example, GetTip(1, 15) returns
			// "Não tem cristais? Compre alguns na loja!".
			return d.localizations[indexLangParam];
		} else {
			// Uses its own log message and fallback text, which differ from the ones used for an
			// out-of-range index.
			Debug.LogError("TIP NOT FOUND");
						return "ERROR GETTING TIP";
		}

	}



}
