/*
 * Stores one fixed table of interface texts per supported language and looks up a key in the table
 * chosen by a SystemLanguage. All nine tables hold the same 24 keys, so any key valid in one is
 * valid in all, and Title has the same value in each. The tables are built once, when the class is
 * first used, and within this class they are only read afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Strings {
	
	/// <summary>
	/// Table used for SystemLanguage.Polish. As in every table, its Lose value contains a newline,
	/// so that text appears on two lines.
	/// </summary>
	private static readonly Dictionary<string, string> pl =
		new Dictionary<string, string>{
			{"Title", "Mega Slide Puzzle"},
			{"NewGame","Nowa Gra"},
			{"Exit","Wyjście"},
			{"Loading","Wczytywanie..."},
			{"Category","Wybierz kategorię"},
			{"Game","Wybierz typ gry"},
			{"Normal","Normalny"},
			{"TimeAtack","Na czas"},
			{"TimeShuffle","Mieszanie"},
			{"Difficulty","Wybierz poziom trudności"},
			{"EasyDif","Łatwy"},
			{"NormalDif","Normalny"},
			{"HardDif","Trudny"},
			{"Type","Wybierz typ puzzli"},
			{"Moves","Wykonane ruchy"},
			{"Time","Twój czas:"},
			{"Win","Gratulacje"},
			{"Lose","Koniec czasu\nSpróbuj ponownie"},
			{"Menu","Menu"},
			{"shareText","- Super puzzle"},
			{"Credits","Źródła"},
			{"Connecting","Łączenie..."},
			{"Error","Błąd połączenia!"},
			{"Next","Dalej"}
		};
	
	/// <summary>
	/// Fallback table: English and every language without its own case in getKey read from here, so
	/// any key callers use must exist in this table.
	/// </summary>
	private static readonly Dictionary<string, string> eng =
		new Dictionary<string, string>{
			{"Title", "Mega Slide Puzzle"},
			{"NewGame","New Game"},
			{"Exit","Exit"},
			{"Loading","Loading..."},			
			{"Category","Choose category"},
			{"Game","Choose game mode"},
			{"Normal","Normal"},
			{"TimeAtack","Time attack"},
			{"TimeShuffle","Shuffling"},
			{"Difficulty","Choose difficulty level"},
			{"EasyDif","Easy"},
			{"NormalDif","Normal"},
			{"HardDif","Hard"},
			{"Type","Choose puzzle type"},
			{"Moves","Moves"},
			{"Time","Your time is"},
			{"Win","Congratulations"},
			{"Lose","You lose\nTry again"},
			{"Menu","Menu"},
			{"shareText","- Awesome slide puzzle"},
			{"Credits","Credits"},
			{"Connecting","Connecting..."},
			{"Error","Connection error!"},
			{"Next","Next"}
		};
	
	/// <summary>
	/// Table used for SystemLanguage.Italian. Its keys must match the other tables, since getKey
	/// has no fallback when a key is missing from the chosen table.
	/// </summary>
	private static readonly Dictionary<string, string> it =
		new Dictionary<string, string>{
			{"Title", "Mega Slide Puzzle"},
			{"NewGame","Nuova partita"},
			{"Exit","Esci"},
			{"Loading","Caricamento..."},			
			{"Category","Scegli categoria"},
			{"Game","Scegli modalità di gioco"},
			{"Normal","Normale"},
			{"TimeAtack","Sfida a tempo"},
			{"TimeShuffle","Rimescolamento"},
			{"Difficulty","Scegli livello difficoltà"},
			{"EasyDif","Facile"},
			{"NormalDif","Normale"},
			{"HardDif","Difficile"},
			{"Type","Scegli tipo di puzzle"},
			{"Moves","Movimenti"},
			{"Time","Il vostro tempo è"},
			{"Win","Congratulazioni"},
			{"Lose","Si perde\nRiprovare"},
			{"Menu","Menu"},
			{"shareText","- Incredibile rompicapo a scorrimento."},
			{"Credits","Ringraziamenti"},
			{"Connecting","Connessione in corso..."},
			{"Error","Errore di connessione"},
			{"Next","Avanti"}
		};
	
	/// <summary>
	/// Table used for SystemLanguage.German. Lookup is case-sensitive, so callers must pass keys
	/// such as TimeAtack and shareText spelled exactly as written here.
	/// </summary>
	private static readonly Dictionary<string, string> ger =
		new Dictionary<string, string>{
			{"Title", "Mega Slide Puzzle"},
			{"NewGame","Neues Spiel"},
			{"Exit","Beenden"},
			{"Loading","Lade..."},			
			{"Category","Kategorie auswählen"},
			{"Game","Spielmodus wählen"},
			{"Normal","Normal"},		
			{"TimeAtack","Zeitspiel"},
			{"TimeShuffle","Schlurfend"},
			{"Difficulty","Schwierigkeitsgrad wählen"},
			{"EasyDif","Leicht"},
			{"NormalDif","Normal"},
			{"HardDif","Schwer"},
			{"Type","Puzzletyp wählen"},
			{"Moves","Spielzüge"},
			{"Time","Deine Zeit ist"},
			{"Win","Glückwunsch"},
			{"Lose","Sie verlieren\nVersuchen Sie es erneut"},
			{"Menu","Menü"},
			{"shareText","- Geniales Schiebepuzzle"},
			{"Credits","Credits"},
			{"Connecting","Verbinde..."},
			{"Error","Verbindungsfehler!"},
			{"Next","Nächste"}
		};
	
	/// <summary>
	/// Table used for SystemLanguage.Russian. Its values are Cyrillic text stored directly in the
	/// source, so this file has to be saved in an encoding that keeps those characters.
	/// </summary>
	private static readonly Dictionary<string, string> rus =
		new Dictionary<string, string>{
			{"Title", "Mega Slide Puzzle"},
			{"NewGame","Новая Игра"},
			{"Exit","Выход"},
			{"Loading","Загрузка..."},			
			{"Category","Выбрать категорию"},
			{"Game","Выбрать режим игры"},
			{"Normal","Нормальный"},
			{"TimeAtack","Время атаки"},
			{"TimeShuffle","шарканье"},
			{"Difficulty","Выбрать уровень сложности"},
			{"EasyDif","Лёгкий"},
			{"NormalDif","Нормальный"},
			{"HardDif","Трудный"},
			{"Type","Выбрать тип головоломки"},
			{"Moves","Ходы"},			
			{"Time","Ваше время"},
			{"Win","Поздравляем"},
			{"Lose","Ты проиграл\nПовторить"},
			{"Menu","Меню"},			
			{"shareText","- Потрясающая слайд-головоломка"},
			{"Credits","Кредиты"},
			{"Connecting","Подключение..."},
			{"Error","Ошибка подключения!"},
			{"Next","Следующий"}
		};
		
	/// <summary>
	/// Table used for SystemLanguage.Chinese. Unlike every other table, its shareText value has no
	/// leading dash.
	/// </summary>
	private static readonly Dictionary<string, string> chin =
		new Dictionary<string, string>{
			{"Title", "Mega Slide Puzzle"},
			{"NewGame","新游戏"},
			{"Exit","退出"},
			{"Loading","载入中"},			
			{"Category","请选择类别"},
			{"Game","请选择游戏模式"},
			{"Normal","标准"},
			{"TimeAtack","时间模式"},
			{"TimeShuffle","洗牌"},
			{"Difficulty","请选择难度等级"},
			{"EasyDif","简单"},
			{"NormalDif","标准"},
			{"HardDif","困难"},
			{"Type","选择谜题类别"},
			{"Moves","移动"},
			{"Time","你的时间是"},
			{"Win","祝贺你"},
			{"Lose","你输了。\n重试"},
			{"Menu","菜单"},
			{"shareText","棒呆的滑动谜题！"},
			{"Credits","分数"},
			{"Connecting","连接中"},
			{"Error","连接错误"},
			{"Next","下一个"}
		};
		
	/// <summary>
	/// Table used for SystemLanguage.Spanish, with the same 24 keys in the same order as the
	/// English table.
	/// </summary>
	private static readonly Dictionary<string, string> sp =
		new Dictionary<string, string>{
			{"Title", "Mega Slide Puzzle"},
			{"NewGame","Nuevo Partido"},
			{"Exit","Salida"},
			{"Loading","Cargando..."},			
			{"Category","Elegir categoría"},
			{"Game","Elegir el modo de juego"},
			{"Normal","Normal"},
			{"TimeAtack","Hora de ataque"},
			{"TimeShuffle","Arrastramiento"},
			{"Difficulty","Elegir el nivel de dificultad"},
			{"EasyDif","Fácil"},
			{"NormalDif","Normal"},
			{"HardDif","Difícil"},
			{"Type","Elegir el tipo de rompecabezas"},
			{"Moves","Movimentos"},
			{"Time","Su tiempo es"},
			{"Win","Felicidades"},
			{"Lose","Usted pierde\nReintentar"},
			{"Menu","Menú"},
			{"shareText","- Rompecabezas de la diapositiva impresionante"},
			{"Credits","Creditos"},
			{"Connecting","Conectando..."},
			{"Error","¡Error de conexión!"},
			{"Next","Seguiente"}
		};
	
	/// <summary>
	/// Table used for SystemLanguage.Portuguese. Besides Lose, its Type value also holds a newline,
	/// so that heading takes two lines.
	/// </summary>
	private static readonly Dictionary<string, string> por =
		new Dictionary<string, string>{
			{"Title", "Mega Slide Puzzle"},
			{"NewGame","Jogo Novo"},
			{"Exit","Saída"},
			{"Loading","Cargando..."},			
			{"Category","Escolha a categoria"},
			{"Game","Escolhar o modo de jogo"},
			{"Normal","Normal"},
			{"TimeAtack","Hora do ataque"},
			{"TimeShuffle","Embaralhamento"},
			{"Difficulty","Escolhar o nível de dificuldade"},
			{"EasyDif","Fácil"},
			{"NormalDif","Normal"},
			{"HardDif","Difícil"},
			{"Type","Escolhar o tipo\nde quebra-cabeça"},
			{"Moves","Jogadas"},
			{"Time","Seu tempo é"},
			{"Win","Parabéns"},
			{"Lose","Você perde\ntentar novamente"},
			{"Menu","Cardápio"},
			{"shareText","- Escorregador do quebra-cabeça impressionante"},
			{"Credits","Créditos"},
			{"Connecting","Conectando ..."},
			{"Error","Erro de conexão!"},
			{"Next","Seguinte"}
		};
	
	/// <summary>
	/// Table used for SystemLanguage.Vietnamese, the last explicit case in getKey before the
	/// English fallback.
	/// </summary>
	private static readonly Dictionary<string, string> vt =
		new Dictionary<string, string>{
			{"Title", "Mega Slide Puzzle"},
			{"NewGame","Trò chơi mới"},
			{"Exit","Thoát"},
			{"Loading","Đang tải..."},
			{"Category","Chọn chủ đề"},
			{"Game","Chọn chế độ chơi"},
			{"Normal","Bình thường"},
			{"TimeAtack","Tính giờ"},
			{"TimeShuffle","Xáo trộn"},
			{"Difficulty","Chọn cấp độ khó"},
			{"EasyDif","Dễ"},
			{"NormalDif","Bình thường"},
			{"HardDif","Khó"},			
			{"Type","Chọn kiểu puzzle"},
			{"Moves","Di chuyển"},
			{"Time","Thời gian của bạn là:"},
			{"Win","Xin chúc mừng"},
			{"Lose","Lên giờ\nthử lại"},
			{"Menu","Menu"},
			{"shareText","- siêu câu đố"},
			{"Credits","Giới thiệu"},
			{"Connecting","Đang kết nối..."},
			{"Error","Lỗi kết nối!"},
			{"Next", "Tiếp"}
		};	
	
	/// <summary>
	/// Picks the table by language and indexes it directly, so an unknown key throws
	/// KeyNotFoundException and a null key throws ArgumentNullException instead of returning a
	/// default. ToString on the stored string returns that same text. Example:
	/// getKey(SystemLanguage.German, "Exit") yields "Beenden", while SystemLanguage.French has no
	/// case and yields "Exit".
	/// </summary>
	public static string getKey(SystemLanguage lang, string key) {	
		switch (lang) {
			case SystemLanguage.Polish:
				return pl[key].ToString();	
			case SystemLanguage.German:
				return ger[key].ToString();
			case SystemLanguage.Chinese:
				return chin[key].ToString();
			case SystemLanguage.Italian:
				return it[key].ToString();
			case SystemLanguage.Russian:
				return rus[key].ToString();
			case SystemLanguage.Spanish:
				return sp[key].ToString();
			case SystemLanguage.Portuguese:
				return por[key].ToString();
			case SystemLanguage.Vietnamese:
				return vt[key].ToString();
			default:
				return eng[key].ToString();
		}	
	}		
}
