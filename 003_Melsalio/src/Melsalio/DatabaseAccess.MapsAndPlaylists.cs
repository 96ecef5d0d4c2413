/*
 * Holds the storage paths and seed data for the global SQLite database. Two methods pass fixed SQL
 * text through executeUpdateInsert on the shared globalCon connection, one statement per call, in
 * source order. insertDefaultPlaylists writes the playlist grid with plain INSERT, so it suits a
 * table that does not hold those ids yet. insertMaps uses REPLACE, so it can be run again over
 * rows that already exist. Neither method opens globalCon or creates a table, so the connection
 * and the playlists and maps tables have to be ready before either is called.
 */
using System;
using System.Text;
using System.Windows.Forms;

using System.Data.SQLite;

namespace Melsalio
{
public partial class DatabaseAccess
{
    /// <summary>
    /// Full path of the global database file inside the data folder next to the executable. With a
    /// startup folder of D:\Tool, the value is D:\Tool\data\globals.pnc. The separator is a
    /// hard-coded backslash, so the path is in Windows form. The field initializer fixes the value
    /// once, when the instance is built.
    /// </summary>
    string dbGlobal = Application.StartupPath + "\\data\\globals.pnc";
    /// <summary>
    /// Same data folder as dbGlobal, but it keeps the trailing backslash. A caller can append a
    /// bare file name without adding a separator: dataPath + "x.db" gives ...\data\x.db.
    /// </summary>
    string dataPath = Application.StartupPath + "\\data\\";
    /// <summary>
    /// Public and created by the field initializer, so each new DatabaseAccess starts with an empty
    /// builder. Any code holding the instance can append to it, and text accumulates across calls
    /// until something clears it.
    /// </summary>
    public StringBuilder commitQueries = new StringBuilder();

    /// <summary>
    /// Seeds playlists with a fixed grid of 54 rows: three game_mode values (Regular, Hardcore,
    /// Barebones) times nine game_type names times two man_count values (18 and 12). Unlike
    /// insertMaps it uses plain INSERT. If playlist_id is a key, a second run therefore raises a
    /// constraint error on every row instead of overwriting, and how that surfaces depends on
    /// executeUpdateInsert. Each pair of calls is one game_type, with the 18-player row first and
    /// the 12-player row second.
    /// </summary>
    private void insertDefaultPlaylists()
    {
        // All values are quoted text; SQLite's column affinity on playlists decides whether they
        // are stored as numbers. The 18-player ids for the first eight types step through 1 to 8
        // in the order Team Deathmatch to Demolition. This order is the same in every mode block.
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('1','Regular','18','Team Deathmatch');", true);
        // The 12-player ids form their own run that starts at 32, not a fixed offset from the
        // 18-player id. Regular Team Deathmatch is 1 and 32, while Hardcore Team Deathmatch is 9
        // and 41, an offset of 31 in one case and 32 in the other.
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('32','Regular','12','Team Deathmatch');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('2','Regular','18','Free For All');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('33','Regular','12','Free For All');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('3','Regular','18','Capture The Flag');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('34','Regular','12','Capture The Flag');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('4','Regular','18','Search And Destroy');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('35','Regular','12','Search And Destroy');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('5','Regular','18','Headquarters');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('36','Regular','12','Headquarters');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('6','Regular','18','Domination');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('37','Regular','12','Domination');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('7','Regular','18','Sabotage');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('38','Regular','12','Sabotage');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('8','Regular','18','Demolition');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('39','Regular','12','Demolition');", true);

        // Team Tactical leaves the 18-player step: Regular takes 25, Hardcore 30 and Barebones 31.
        // Ids 26 to 29 are therefore not seeded. A Team Tactical id cannot be computed from a
        // mode's base id; read it from the table.
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('25','Regular','18','Team Tactical');", true);
        // 40 closes the Regular 12-player run of 32 to 40, and the Hardcore 12-player rows carry
        // on from 41.
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('40','Regular','12','Team Tactical');", true);

        // The Hardcore block repeats the Regular order of game_type names. For the first eight
        // types, its 18-player ids are Regular's plus 8: Team Deathmatch goes from 1 to 9 and
        // Demolition from 8 to 16.
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('9','Hardcore','18','Team Deathmatch');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('41','Hardcore','12','Team Deathmatch');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('10','Hardcore','18','Free For All');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('42','Hardcore','12','Free For All');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('11','Hardcore','18','Capture The Flag');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('43','Hardcore','12','Capture The Flag');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('12','Hardcore','18','Search And Destroy');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('44','Hardcore','12','Search And Destroy');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('13','Hardcore','18','Headquarters');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('45','Hardcore','12','Headquarters');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('14','Hardcore','18','Domination');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('46','Hardcore','12','Domination');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('15','Hardcore','18','Sabotage');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('47','Hardcore','12','Sabotage');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('16','Hardcore','18','Demolition');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('48','Hardcore','12','Demolition');", true);

        // Hardcore Team Tactical is 30, not 25 + 8 = 33, so the plus-8 step holds only for the
        // first eight types.
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('30','Hardcore','18','Team Tactical');", true);
        // 49 closes the Hardcore 12-player run of 41 to 49; Barebones 12-player rows start at 50.
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('49','Hardcore','12','Team Tactical');", true);

        // Barebones 18-player ids keep the plus-8 step from Hardcore: Team Deathmatch 17 = 9 + 8,
        // through Demolition 24 = 16 + 8.
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('17','Barebones','18','Team Deathmatch');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('50','Barebones','12','Team Deathmatch');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('18','Barebones','18','Free For All');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('51','Barebones','12','Free For All');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('19','Barebones','18','Capture The Flag');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('52','Barebones','12','Capture The Flag');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('20','Barebones','18','Search And Destroy');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('53','Barebones','12','Search And Destroy');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('21','Barebones','18','Headquarters');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('54','Barebones','12','Headquarters');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('22','Barebones','18','Domination');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('55','Barebones','12','Domination');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('23','Barebones','18','Sabotage');", true);
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('56','Barebones','12','Sabotage');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('24','Barebones','18','Demolition');", true);
        // The 12-player Barebones Demolition row takes id 99, outside the 32 to 57 run. The Team
        // Tactical row below takes 57, so no 12-player row uses 58.
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('99','Barebones','12','Demolition');", true);

        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('31','Barebones','18','Team Tactical');", true);
        // After this row the seed holds 27 ids per man_count. For 18 players they are 1 to 25,
        // plus 30 and 31. For 12 players they are 32 to 57, plus 99.
        executeUpdateInsert(globalCon, "INSERT INTO playlists (playlist_id, game_mode, man_count, game_type) " +
            "VALUES ('57','Barebones','12','Team Tactical');", true);
    }

    /// <summary>
    /// Writes the map table: each row ties an internal map_name to a text label in map_text, a
    /// map_pack_number and a game_type group, which runs from 1 to 4 here. REPLACE INTO is SQLite's
    /// INSERT OR REPLACE. When a new row would break a unique or primary key constraint, the old
    /// row is deleted and the new one inserted; without such a constraint, the row is simply added.
    /// A rerun therefore refreshes rows or stacks copies, depending on the maps schema. Source
    /// order matters wherever replacement applies.
    /// </summary>
    private void insertMaps()
    {
        // map_text does not always echo map_name: mp_russianbase is labelled WMD, and further down
        // mp_havoc is Jungle and mp_cairo is Havana. A label must be looked up, not derived from
        // the internal name.
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_russianbase','WMD','0','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_villa','Villa','0','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_mountain','Summit','0','1');", true);
        // Group 1 pack numbers run from 0 to 3. Stadium, Kowloon, Discovery and Berlin Wall carry
        // 1; Zoo, Convoy, Stockpile and Hotel carry 2; and the four rows from Hangar 18 onward
        // carry 3.
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_stadium','Stadium','1','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_radiation','Radiation','0','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_nuked','Nuketown','0','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_zoo','Zoo','2','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_kowloon','Kowloon','1','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_havoc','Jungle','0','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_cairo','Havana','0','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_hanoi','Hanoi','0','1');", true);
        // From here on the table is written as MAPS. SQLite matches table names without regard to
        // case, so these rows go into the same maps table as the rows above.
        executeUpdateInsert(globalCon, "REPLACE INTO MAPS (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_duga','Grid','0','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO MAPS (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_firingrange','Firing Range','0','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO MAPS (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_discovery','Discovery','1','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO MAPS (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_crisis','Crisis','0','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO MAPS (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_cracked','Cracked','0','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO MAPS (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_berlinwall2','Berlin Wall','1','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO MAPS (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_array','Array','0','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO MAPS (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_cosmodrome','Launch','0','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO MAPS (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_gridlock','Convoy','2','1');", true);
        // mp_outskirts appears again in group 3 with the label Outskirts. If map_name alone is
        // unique in maps, that later REPLACE deletes this Stockpile row. If the key covers
        // map_name and game_type, both rows remain.
        executeUpdateInsert(globalCon, "REPLACE INTO MAPS (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_outskirts','Stockpile','2','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO MAPS (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_hotel','Hotel','2','1');", true);
        // Start of the four group 1 rows with pack number 3. They are the last statements for
        // game_type 1.
        executeUpdateInsert(globalCon, "REPLACE INTO MAPS (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_area51','Hangar 18','3','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO MAPS (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_drivein','Drive In','3','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO MAPS (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_golfcourse','Hazard','3','1');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO MAPS (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_silo','Silo','3','1');", true);


        // COD 4
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_trainstation', 'Trainstation','0','2');", true);
        // Group 2 rows put a space after the comma before each label, which SQLite ignores, and
        // every one of them carries pack number 0.
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_backlot', 'Backlot','0','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_bloc', 'Bloc','0','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_bog', 'Bog','0','2');", true);
        // In this group too, labels may differ from the name: mp_cargoship is CargoShip,
        // mp_citystreets is District, mp_convoy is Ambush and mp_farm is Downpour.
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_cargoship', 'CargoShip','0','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_citystreets', 'District','0','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_convoy', 'Ambush','0','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_countdown', 'Countdown','0','2');", true);
        // mp_crash, mp_overgrown, mp_strike and mp_vacant are written again under game_type 4. If
        // map_name alone is unique, those later statements replace the rows written here, leaving
        // only the group 4 versions. With a key that includes game_type, both sets remain.
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_crash', 'Crash','0','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_crossfire', 'Crossfire','0','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_farm', 'Downpour','0','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_pipeline', 'Pipeline','0','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_showdown', 'Showdown','0','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_overgrown', 'Overgrown','0','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_strike', 'Strike','0','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_vacant', 'Vacant','0','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_shipment', 'Shipment','0','2');", true);
        // mp_crash_snow is a separate map_name from mp_crash, so the group 4 mp_crash row does not
        // touch it under either key layout.
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_crash_snow', 'Crash Snow','0','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_creek', 'Creek','0','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_broadcast', 'Broadcast','0','2');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_killhouse', 'Killhouse','0','2');", true);

        // COD 5
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_dome', 'Dome','','3');", true);
        // Group 3 rows store an empty text value in map_pack_number instead of a digit. The group
        // 4 rows that come before its pack blocks do the same.
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_castle', 'Castle','','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_airfield', 'Airfield','','3');", true);
        // mp_kneedeep is written again further down with the label Knee Deep. Where replacement
        // applies, the later statement is the one left in the table, so editing this label alone
        // changes nothing.
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_kneedeep', 'Kneedeep','','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_roundhouse', 'Roundhouse','','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_outskirts', 'Outskirts','','3');", true);
        // mp_nachtfeuer is written again below as Nightfire. Under a unique map_name, that second
        // row is the one kept, and the label Nachtfeuer is replaced.
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_nachtfeuer', 'Nachtfeuer','','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_makin', 'Makin','','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_hangar', 'Hangar','','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_downfall', 'Downfall','','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_courtyard', 'Courtyard','','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_seelow', 'Seelow','','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_shrine', 'Shrine','','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_wetlands', 'Wetlands','','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_suburban', 'Upheaval','','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_beachhead', 'Beachhead','','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_asylum', 'Asylum','','3');", true);
        // mp_subway appears once more at the end of this group with identical values. It leaves
        // the table unchanged where replacement applies, and adds a second identical row where it
        // does not.
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_subway', 'Subway','','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_docks', 'Sub Pens','','3');", true);
        // This second mp_kneedeep statement overrides the Kneedeep row above when map_name is
        // unique, so Knee Deep is the label kept.
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_kneedeep', 'Knee Deep','','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_kwai', 'Banzai','','3');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_makin_day', 'Makin Day','','3');", true);
        // Second mp_nachtfeuer statement; under a unique map_name this Nightfire label replaces
        // the Nachtfeuer label written earlier.
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_nachtfeuer', 'Nightfire','','3');", true);
        // mp_stalingrad is labelled Corrosion, another case where the label cannot be read from
        // the internal name.
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_stalingrad', 'Corrosion','','3');", true);
        // Repeats the earlier mp_subway row value for value, so it has no effect on content where
        // REPLACE conflicts on map_name.
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_subway', 'Subway','','3');", true);

        // MW2
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_afghan', 'Afghan','','4');", true);
        // The group 4 rows up to Underpass share the empty pack number. The blocks below set '1'
        // and then '2', so pack order in this group runs from empty to 1 to 2.
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_boneyard', 'Scrapyard','','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_brecourt', 'Wasteland','','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_checkpoint', 'Karachi','','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_derail', 'Derailed','','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_estate', 'Estate','','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_favela', 'Favela','','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_highrise', 'Highrise','','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_invasion', 'Invasion','','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_nightshift', 'Skidrow','','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_quarry', 'Quarry','','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_rundown', 'Rundown','','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_rust', 'Rust','','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_subbase', 'Sub Base','','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_terminal', 'Terminal','','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_underpass', 'Underpass','','4');", true);

        // First group 4 block with pack number 1: Bailout, Crash, Salvage, Overgrown and Storm, in
        // that order.
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_complex', 'Bailout','1','4');", true);
        // mp_crash was already written under game_type 2. Under a unique map_name, this row
        // deletes that one and becomes the only mp_crash row, with group 4 and pack 1.
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_crash', 'Crash','1','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_compact', 'Salvage','1','4');", true);
        // mp_overgrown was also written under game_type 2. The same key rule as mp_crash decides
        // whether this replaces that row or sits beside it.
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_overgrown', 'Overgrown','1','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_storm', 'Storm','1','4');", true);

        // Pack number 2 block for group 4: Carnival, Fuel, Strike, Trailer Park and Vacant.
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_abandon', 'Carnival','2','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_fuel2', 'Fuel','2','4');", true);
        // mp_strike also exists in group 2 with pack 0. Under a unique map_name, this later row
        // wins, leaving the group 4 entry with pack 2.
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_strike', 'Strike','2','4');", true);
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_trailerpark', 'Trailer Park','2','4');", true);
        // mp_vacant is the last statement and also repeats a group 2 name. Under a unique
        // map_name, the row left in the table has game_type 4 and pack 2.
        executeUpdateInsert(globalCon, "REPLACE INTO maps (map_name, map_text, map_pack_number,game_type) VALUES " +
            "('mp_vacant', 'Vacant','2','4');", true);
    }
}
}
