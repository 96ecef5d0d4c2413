/*
 * Fills the SQLite table banable_items with a fixed catalogue of rows. Each row holds a lookup
 * string, a display name, a numeric category in the type column and a game_type from 1 to 4. One
 * private method does all the work: it passes one literal REPLACE INTO statement per row to
 * executeUpdateInsert, each time on the shared globalCon connection and with true as the last
 * argument. Rows are grouped in contiguous blocks by game_type, and inside each block comments of
 * the form //Name = n label the category numbers in use. SQLite's REPLACE deletes any existing row
 * that clashes on a unique key before it inserts, so rerunning the method refreshes the table
 * instead of duplicating it only if banable_items defines such a key.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;

namespace Melsalio
{
public partial class DatabaseAccess
{
    #region Methods

    /// <summary>
    /// Takes no input and returns nothing; every value lives inside the SQL literals, so changing
    /// the catalogue means editing these strings. Each call carries exactly one statement, so rows
    /// are written in the order they appear here. Within the same run, a later row whose key
    /// clashes with an earlier one replaces it. The method depends on globalCon and
    /// executeUpdateInsert, defined elsewhere in the partial class, being usable when it runs.
    /// </summary>
    private void insertBanableItems()
    {
        //Sub Machine Gun = 1
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('ak74u','AK74u','1','1');", true);
        // Values bind to the column list by position, so this row stores string_to_look_for =
        // 'mp5k', display_name = 'MP5K', type = '1' and game_type = '1'. SQL does not match values
        // to columns by name, so any reordering of the column list has to be repeated in every
        // VALUES tuple.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('mp5k','MP5K','1','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('skorpion','Skorpion','1','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('spectre','Spectre','1','1');", true);
        // Values are stored exactly as typed, case included, so the lowercase token 'mpl' and the
        // uppercase label 'MPL' are two separate values with no conversion between them.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('mpl','MPL','1','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('kiparis','Kiparis','1','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('pm63','PM63','1','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('mac11','MAC11','1','1');", true);
        // 'uzi' returns in the game_type 4 block with the label 'Mini-Uzi'. If the table's unique
        // key covers string_to_look_for alone, that later REPLACE deletes this row and only the
        // game_type 4 version survives; if the key also covers game_type, both rows stay.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('uzi','Uzi','1','1');", true);

        //Assault Riffle = 2

        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('ak47','AK47','2','1');", true);
        // type and game_type are written as quoted text such as '2' and '1'. A SQLite column with
        // INTEGER affinity converts such text to integers on storage; a column with text or no
        // declared affinity keeps them as strings, which matters for queries that compare them
        // with unquoted numbers.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m16','M16','2','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m14','M14','2','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('famas','Famas','2','1');", true);
        // The token and the label are independent: 'fnfal' is stored with the label 'FAL', while
        // the game_type 4 block uses the shorter 'fal' for the same label, so the two rows never
        // share a lookup value.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('fnfal','FAL','2','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('galil','Galil','2','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('aug','Aug','2','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('commando','Commando','2','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('enfield','Enfield','2','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('g11','G11','2','1');", true);

        //Shotgun = 3
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('olympia','Olympia','3','1');", true);
        // Here the token and the label differ completely: 'ithaca' is stored as the lookup string
        // and 'Stakeout' as the name to show, and nothing in this method derives one from the
        // other.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('ithaca','Stakeout','3','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('hs10','HS10','3','1');", true);
        // Game_type 1 uses 'spas' as the token, while game_type 4 uses 'spas12' for the same
        // 'SPAS-12' label. Because the strings differ, both rows survive even under a unique key
        // on string_to_look_for alone.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('spas','SPAS-12','3','1');", true);

        //LMG = 4
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m60','M60','4','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('stoner63','Stoner63','4','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('rpk','RPK','4','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('hk21','HK21','4','1');", true);

        //Sniper = 5
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('dragunov','Dragunov','5','1');", true);
        // 'wa2000' with the label 'WA2000' and type '5' is inserted again for game_type 4. The two
        // rows differ only in game_type, so a key that ignores game_type keeps just the game_type
        // 4 copy.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('wa2000','WA2000','5','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('l96a1','L96A1','5','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('psg1','PSG1','5','1');", true);

        //Pistol = 6
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('asp','ASP','6','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m1911','M1911','6','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('makarov','Makarov','6','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('python','Python','6','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('cz75','CZ75','6','1');", true);

        //Launchers = 7
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m72_law','M72 Law','7','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('rpg','RPG','7','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('strela','Strela-3','7','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('china_lake','China Lake','7','1');", true);
        // The comma sits inside the quoted literal, so the whole text 'crossbow,explosive_bolt' is
        // stored as one string_to_look_for value, not two rows or two columns.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('crossbow,explosive_bolt','Crossbow','7','1');", true);
        // 'ballistic' and the later 'ballistic2' are two rows of type 7 with different labels,
        // 'Ballistic Knife Melee' and 'Ballistic Knife Projectile'. The second is inserted after
        // the perk rows, outside this group, but its own third value still makes it type 7.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('ballistic','Ballistic Knife Melee','7','1');", true);
        
        //Attachments = 8
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('dw','Dual Wield','8','1');", true);
        // Underscores are ordinary characters in the stored value. '_auto_' therefore keeps both
        // its leading and trailing underscore and is a different string from 'auto'.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('_auto_','Full Auto Pistol','8','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('snub','Snub Nose','8','1');", true);
        // 'gl' is inserted again for game_type 2 and game_type 4 with the same label and type.
        // Under a key on string_to_look_for alone, each later REPLACE removes the previous copy
        // and only the game_type 4 row is left. Game_type 3 uses '_gl_', a different string, so it
        // never clashes with these.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('gl','Grenade Launcher','8','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('dualclip','Dual Clip','8','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('silencer','Silencer','8','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('extclip','Extended Mag','8','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('elbit','Red Dot Scope','8','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('reflex','Reflex Scope','8','1');", true);
        // 'mk' and the next row's 'ft' are two-letter tokens stored verbatim; only the label
        // column holds the longer names, 'Master Key' and 'Flamethrower'.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('mk','Master Key','8','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('ft','Flamethrower','8','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('speed','Speed Reloader','8','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('grip','Grip','8','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('vzoom','Variable Scope','8','1');", true);
        // Rapid Fire is keyed as 'rf' here and as '_rof_' in the game_type 4 block, so these two
        // rows never share a lookup value even though their labels match.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('rf','Rapid Fire','8','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('acog','ACOG Scope','8','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('lps','Low Power Scope','8','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('upgradesight','Upg. Iron Sights','8','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('ir','IR Scope','8','1');", true);

        //Killstreak = 9
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('rcbomb','RC-XD','9','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('napalm','Napalm Strike','9','1');", true);
        // Unlike most game_type 1 tokens, 'minigun_mp' carries the _mp suffix. The suffix is part
        // of the stored string, so the same word without it would be a different value.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('minigun_mp','Death Machine','9','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('huey','Chopper Gunner','9','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('mortar','Mortar Team','9','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('cobra','Attack Chopper','9','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('hind','Gunship','9','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('turret','Sentry Gun','9','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m220','Valkyrie Rockets','9','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('airstrike','Rolling Thunder','9','1');", true);
        // 'dog_bite' here and 'dog_bite_mp' in game_type 3 are distinct strings, so REPLACE treats
        // them as different rows even if the lookup column alone is unique.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('dog_bite','Attack Dogs','9','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m202_flash','Grim Reaper','9','1');", true);
        
        //Perks = 10
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('???','Second Chance','10','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('knife_mp','Knife','10','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('frag','Frag','10','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('sticky','Semtex','10','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('hatchet','Tomahawk','10','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('willy_pete','Smoke','10','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('flash_grenade','Flash','10','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('nightingale','Decoy','10','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('concussion','Consussion','10','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('tabun','Nova Gas','10','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('claymore','Claymore','10','1');", true);
        // The token 'satchel' is stored with the label 'C4'. Game_type 4 adds its own 'c4' row and
        // game_type 3 adds 'satchel_charge_mp'; all three lookup strings differ, so none of these
        // statements replaces another.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('satchel','C4','10','1');", true);

        // Although this row sits after the perk rows, it belongs to category 7 because its third
        // value is '7'. A statement's position has no effect on the stored type; it only decides
        // which row wins when two statements clash on a key.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('ballistic2','Ballistic Knife Projectile','7','1');", true);

        //Sub Machine Gun = 1
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('ak74u_mp', 'AK74u','1','2');", true);
        // The row above opens the game_type 2 block. Every statement from there until the
        // game_type 3 rows ends with game_type '2', and the category numbers in the section
        // comments start again at 1.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('uzi_mp','Mini-Uzi','1','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('mp5_mp', 'MP5','1','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('p90_mp', 'P90','1','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('skorpion_mp', 'Skorpion','1','2');", true);
        //Assault Riffle = 2
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m16_mp','M16A4','2','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m4_mp', 'M4 Carbine','2','2');", true);
        // The extra spaces before 'AK47' lie outside the quotes, so SQL ignores them and the
        // stored label is exactly AK47. Spaces inside the quotes would instead become part of the
        // value.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('ak47_mp',  'AK47','2','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('g3_mp',  'G3','2','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('g36c_mp', 'G36C','2','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('mp44_mp','MP44','2','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m14_mp',  'M14','2','2');", true);
        //Shotgun = 3
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m1014_mp',  'M1014','3','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('winchester1200_mp', 'Winchester 1200','3','2');", true);
        //LMG = 4
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('saw_mp', 'M249 SAW','4','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('rpd_mp',  'RPD','4','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m60e4_mp', 'M60E4','4','2');", true);
        //Sniper = 5
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m40a3_mp', 'M40A3','5','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m21_mp', 'M21','5','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('dragunov_mp', 'Dragunov','5','2');", true);
        // The game_type 2 token 'barrett_mp' and the game_type 4 token 'barrett' differ only by
        // the suffix, so they remain separate rows even under a key on the lookup string. Their
        // labels also differ in spacing, '.50cal' against '.50 Cal'.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('barrett_mp', 'Barret .50cal','5','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('remington700_mp', 'Remington 700','5','2');", true);
        //Pistol = 6
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('colt45_mp', 'Colt .45','6','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('usp_mp', 'USP .45','6','2');", true);
        // Unlike its neighbours, 'deserteagle' has no _mp suffix here, and the identical string is
        // inserted again for game_type 4. With a key on string_to_look_for alone, that later row
        // with the label 'Desert Eagle' replaces this one; with game_type in the key, both remain.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('deserteagle', 'Desert Egale','6','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('beretta_mp','M9','6','2');", true);
        //Launchers = 7
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('rpg_mp', 'RPG','7','2');", true);
        //Attachments = 8 
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('grip', 'Grip','8','2');", true);
        // 'acog', 'grip', 'gl', 'silencer' and 'reflex' in this block all reuse tokens that were
        // inserted for game_type 1 and are inserted again for game_type 4. The unique key on
        // banable_items, which this method does not set, alone decides whether the table ends up
        // with one row per token or one per token and game type.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('acog', 'Acog Scope','8','2');", true);
        // 'bipod' here and '_bipod_' in game_type 3 are different strings because of the
        // underscores, so they never collide on the lookup column.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('bipod', 'Bipod','8','2');", true);
        // 'silenced' and 'silencer' are separate rows with the same display name. Neither string
        // contains the other, so under substring matching both are needed to cover both spellings.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('silenced', 'Silencer','8','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('gl', 'Grenade Launcher','8','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('silencer', 'Silencer','8','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('reflex', 'Reflex','8','2');", true);
        //Killstreak = 9
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('artillery_mp', 'Artillery','9','2');", true);
        // 'cobra_20mm_mp' and 'cobra_ffar_mp' share the prefix 'cobra' with the game_type 1 token
        // 'cobra'. As stored values all three are different strings, so no REPLACE here removes
        // the game_type 1 row.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('cobra_20mm_mp', 'Cobra 20mm','9','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('cobra_ffar_mp', 'Cobra FFAR','9','2');", true);
        //Perk = 10
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('c4_mp', 'C4','10','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('claymore_mp', 'Claymore','10','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('frag_grenade', 'Frag Grenade','10','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('concussion_grenade_mp', 'Stun Grenade','10','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('flash_grenade_mp', 'Flashbang Grenade','10','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('smoke_grenade_mp','Smoke Grenade','10','2');", true);

        //Attachment = 8
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('_gl_','Grenade Launcher','8','3');", true);
        // Game_type 3 begins with the row above. Its attachment tokens are wrapped in underscores,
        // such as '_gl_' and '_bipod_', which makes them different strings from the bare 'gl' and
        // 'bipod' rows of other game types, so they never clash with those rows.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('_bipod_','Bi-pod','8','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('_bayonet_','Bayonet','8','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('_silenced_','Silencer','8','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('_telescopic_','Telescopic Scope','8','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('_grip_','Grip','8','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('_bigammo_','Big Ammo','8','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('_sawoff_','Sawoff','8','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('_aperture_','Aperature','8','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('_flash_','Flash','8','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('_scoped_','Scope','8','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('_selectfire_','SelectFire','8','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('_singleshot_','Single Shot','8','3');", true);
        // This row ends the game_type 3 attachments, all stored as type '8'. The statements that
        // follow are not sorted by category, so each row's type has to be read from its own third
        // value.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('_fullauto_','Full Auto','8','3');", true);
        //Killstreak = 9
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('frag_grenade_mp','Frag Grenade','10','3');", true);
        // The rows on both sides carry type '10' while 'dog_bite_mp' carries '9'. A row's type
        // comes only from the third value in its tuple, never from its neighbours or the nearest
        // section comment.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('dog_bite_mp','Dog Bite','9','3');", true);
        // 'frag_grenade_short_mp' and the earlier 'frag_grenade_mp' are separate rows with
        // separate labels. REPLACE compares whole column values, so the shorter string never
        // stands in for the longer one as a key.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('frag_grenade_short_mp','Martyrdom Grenade','10','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m8_white_smoke_mp','M8 White Smoke','10','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('mine_bouncing_betty_mp','Bouncing Betty','10','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('molotov_mp','Molotov','10','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('tabun_gas_mp','Tabun Gas','10','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('panzershrek_mp','Panzerschreck','10','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('satchel_charge_mp','Satchel charge','10','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('signal_flare_mp','Signal Flare','10','3');", true);
        // 'molotov_mp' earlier and 'napalmblob_mp' here carry the labels 'Molotov' and 'Molotov
        // cocktail', both with type 10. They are two independent rows, so removing one statement
        // leaves the other row in place.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('napalmblob_mp','Molotov cocktail','10','3');", true);

        // Pistol = 6
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('tokarev_mp','Tokarev tt-33','6','3');", true);
        // Sub Machine Gun = 1
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('type100smg_mp','Type 100','1','3');", true);
        // This row is stored as type 4, although the row before it is type 1. Categories are
        // interleaved in this block, so a row added or moved here needs its third value set
        // explicitly rather than inferred from where it sits.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('30cal_mp','M1919A6','4','3');", true);
        // Pistol = 6
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('357magnum_mp','.357 Magnum','6','3');", true);
        // LMG = 4
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('dp28_mp','DP-28','4','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('fg42_mp','FG-42','4','3');", true);
        // AR = 2 
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('gewehr43_mp','Gewehr 43','2','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m1carbine_mp','M1 Carbine','2','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m1garand_mp','M1 Garand','2','3');", true);
        // LMG = 4
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('mg42_mp','MG42','4','3');", true);

        // Sniper = 5
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('mosinrifle_mp','Mosin Nagant Rifle 91','5','3');", true);
        // Launcher = 7
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('bazooka_mp','M-9A1 Rocket launcher (Bazooka)','7','3');", true);
        // Sub Machine Gun = 1
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('ppsh_mp','PPSh-41','1','3');", true);
        // Sniper = 5
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('springfield_mp','Springfield M1903A4','5','3');", true);
        // AR = 2 
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('stg44_mp','STG44 7.92mm','2','3');", true);
        // Sniper = 5
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('type99rifle_mp','Arisaka Rifle','5','3');", true);
        // Pistol = 6
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('colt_mp','Colt M1911','6','3');", true);
        // Shotgun = 3 
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('shotgun_mp','Trench Gun','3','3');", true);
        // LMG = 4
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('bar_mp','M1918 Browning Automatic Rifle (BAR)','4','3');", true);
        // Launcher = 7
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m2_flamethrower_mp','M2 Flamethrower','7','3');", true);
        // LMG = 4
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('type99lmg_mp','Type 99','4','3');", true);
        // Sub Machine Gun = 1
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('thompson_mp','Thompson M1A1','1','3');", true);
        //  Shotgun = 3
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('doublebarreledshotgun_mp','Double-barreled shotgun','3','3');", true);
        // Sniper = 5
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('ptrs41_mp','PTRS-41','5','3');", true);
        // 'ptrs41_mp' above and 'kar98k_mp' here are both type 5. Type 5 also appears earlier in
        // this block for 'mosinrifle_mp', 'springfield_mp' and 'type99rifle_mp', and each of these
        // rows is inserted by its own statement.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('kar98k_mp','Kar 98k','5','3');", true);
        //Pistols = 6
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('walther_mp','Walther P-38','6','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('nambu_mp','Nambu Type 14','6','3');", true);
        // AR = 2
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('svt40_mp','Svt-40','2','3');", true);
        // Perks = 10
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('sticky_grenade_mp','RGD33 Stick Grenade','10','3');", true);
        // Sub Machine Gun = 1
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('mp40_mp','MP40','1','3');", true);
        // Killstreak = 9
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('artillery_mp','Artillery','9','3');", true);
        // The row above repeats 'artillery_mp' from game_type 2 with the same label and type.
        // Under a key on the lookup string alone, that REPLACE deletes the game_type 2 row and
        // only the game_type 3 copy remains; if game_type is part of the key, both persist.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('t34','T-34','9','3');", true);
        // 't34' and 'panzer4' have no _mp suffix, unlike most game_type 3 tokens. The stored
        // string is exactly what is written in the literal, so any suffix would have to appear
        // there.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('panzer4','Panzer IV','9','3');", true);
        // Perks = 10
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('???','Second Chance','10','3');", true);

        //Sub Machine Gun = 1
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('mp5k','MP5K','1','4');", true);
        // The row above opens the game_type 4 block, which runs to the end of the method. 'uzi'
        // repeats the game_type 1 token with the label 'Mini-Uzi'. This block writes it last, so
        // if its key value clashes with the earlier row, this label is the one left in the table.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('uzi','Mini-Uzi','1','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('p90','P90','1','4');", true);
        // 'kriss' is stored with the label 'Vector', and 'masada' further down with 'ACR'. The
        // label is simply the text in the second position and is never computed from the token.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('kriss','Vector','1','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('ump45','UMP45','1','4');", true);
        //Assault Riffle = 2
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('ak47','AK47','2','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m16','M16A4','2','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m4a1','M4A1','2','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('fn2000','FN2000','2','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('masada','ACR','2','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('famas','Famas','2','4');", true);
        // 'fal' here and 'fnfal' in game_type 1 carry the same label 'FAL' but are different
        // strings, so they do not clash on the lookup column.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('fal','FAL','2','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('scar','SCAR-H','2','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('tavor','TAR-21','2','4');", true);
        //Shotgun = 3
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('ranger','Ranger','3','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('model1887','Model 1887','3','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('striker','Stiker','3','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('aa12','AA-12','3','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m1014','M1014','3','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('spas12','SPAS-12','3','4');", true);
        //LMG = 4
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('rpd','RPD','4','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('sa80','L86 LSW','4','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('mg4','MG4','4','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m240','M240','4','4');", true);
        // 'aug' was first inserted for game_type 1 as type '2' with the label 'Aug'; here it is
        // type '4' with the label 'Aug Hbar'. Under a key on string_to_look_for alone, this
        // statement deletes the earlier row, and the token keeps only these values, type 4
        // included.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('aug','Aug Hbar','4','4');", true);
        //Sniper = 5
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('barrett','Barret .50 Cal','5','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('wa2000','WA2000','5','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m21','M21 EBR','5','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('cheytac','Intervention','5','4');", true);
        //Pistol = 6
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('beretta','M9','6','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('usp','USP','6','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('deserteagle','Desert Eagle','6','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('coltanaconda','Magnum','6','4');", true);
        // 'tmp' is stored with type '6', which places it in the same category as 'glock' and
        // 'pp2000' in this block. Category membership is nothing more than this number.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('tmp','TMP','6','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('glock','G18','6','4');", true);
        // 'beretta393' begins with the token 'beretta' from two rows above, but the two are
        // different stored strings, and REPLACE treats them as two rows.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('beretta393','M93 Raffica','6','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('pp2000','PP2000','6','4');", true);
        //Launchers = 7
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('m79','Thumper','7','4');", true);
        // 'rpg' with the label 'RPG' and type '7' was also inserted for game_type 1 with identical
        // values apart from game_type. A key without game_type collapses the two into this single
        // game_type 4 row.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('rpg','RPG','7','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('at4','AT4-HS','7','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('stinger','Stinger','7','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('javelin','Javelin','7','4');", true);
        //Attachments = 8
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('acog','ACOG Scope','8','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('gl','Grenade Launcher','8','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('reflex','Reflex Scope','8','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('silencer','Silencer','8','4');", true);
        // '_shotgun_' keeps its underscores, so it is a different value from the game_type 3 token
        // 'shotgun_mp', and the two rows never collide on the lookup column.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('_shotgun_','Mounted Shotgun','8','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('xmags','Extended Mags','8','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('fmj','Full Metal Jacket','8','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('heartbeat','Heartbeat Sensor','8','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('thermal','Thermal Scope','8','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('eotech','Holographic Scope','8','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('akimbo','Akimbo','8','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('grip','Grip','8','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('_rof_','Rapid Fire','8','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('dtap','Double Tap','8','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('_tactical_','Tac Knife','8','4');", true);
        //Killstreak = 9
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('ac130','AC-130','9','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('harrier','Harrier Strike','9','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('pavelow','Pavelow','9','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('stealth_bomb','Stealth Bomber','9','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('remotemissle','Predator Missle','9','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('nuke','Tactical Nuke','9','4');", true);
        // Perk = 10
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('c4','C4','10','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('onemanarmy','One Man Army','10','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('semtex','Semtex','10','4');", true);
        // 'knife_mp' with the label 'Knife' and type '10' was already inserted for game_type 1.
        // Only game_type differs, so whether two rows remain or this one replaces the first
        // depends on whether game_type is part of the unique key.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('knife_mp','Knife','10','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('claymore','Claymore','10','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('frag','Frag','10','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('flash_grenade','Flash','10','4');", true);
        // 'smoke_' keeps its trailing underscore as part of the stored value. Game_types 1 and 2
        // use other strings, 'willy_pete' and 'smoke_grenade_mp', for their smoke rows, so none of
        // them clash.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('smoke_','Smoke','10','4');", true);
        // 'concussion' is also inserted for game_type 1, with a different label. Under a key on
        // the lookup string alone, this later statement wins and the stored label becomes 'Stun'.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('concussion','Stun','10','4');", true);
        // Nothing runs after this statement. A new row means appending another call of the same
        // shape, and any single quote inside a value must be written as two single quotes, because
        // each value sits inside a quoted SQL literal.
        executeUpdateInsert(globalCon, "REPLACE INTO banable_items (string_to_look_for, display_name, type, game_type) VALUES ('throwingknife','Throwing Knife','10','4');", true);
    }

    #endregion
}
}
