/*
 * Menu and in-game button behaviour driven by the string CmdName. Start runs a grow-in scale
 * animation and loads the idle texture "Buttons/<BtnName>1". Hovering swaps to the "<BtnName>2"
 * texture and resets every other "button"-tagged object. A click dispatches on CmdName to change
 * the static GS game state, and most cases then load LevelName if it is set. SaveFile and
 * LoadTheGame share a one-value-per-line text format under dataPath/savegames, and SaveScore keeps
 * a ten-entry high-score list in the same folder.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Buttonjs  : MonoBehaviour{

/// <summary>
/// Hover latch: 0 means the pointer has not yet been handled as entering this button, so the sound
/// and texture swap run once per entry rather than every frame.
/// </summary>
public int MouseOverMe ;

/// <summary>
/// Texture base name; "1" is appended for the idle look and "2" for the highlighted look.
/// </summary>
public string BtnName ;

public string CmdName ;

/// <summary>
/// Scene loaded after a click that reaches the end of OnMouseDown; an empty value loads nothing.
/// </summary>
public string LevelName ;

/// <summary>
/// Prefab instantiated at the button to show feedback text such as "Saved !".
/// </summary>
public GameObject Txt ;

public virtual void  Start (){
StartCoroutine(  Animate (  )  ) ;
// The tracking button shows the action a click would take, so it reads "trackoff" while tracking
// is on; the same rule is used in the "track" click case.
if ( CmdName == "track") {
BtnName = "trackon" ;
if ( GS.TrackingOn == 1) {
BtnName = "trackoff" ;
}
}
gameObject.renderer.material.mainTexture = ( Texture2D ) Resources.Load ( "Buttons/" + BtnName  +  "1" , typeof(Texture2D) ) ;
}

/// <summary>
/// Starts at 0.5 x and 0.2 z and multiplies both by 1.1 every 0.05 s for 10 steps (about half a
/// second). Since 1.1^10 ≈ 2.594, this reaches about 1.297 and 0.519, then snaps to the resting
/// size 1.263 by 0.453.
/// </summary>
public virtual IEnumerator  Animate (  ){
Vector3 scalex = gameObject.transform.localScale ;
scalex.x = 0.5f ;
transform.localScale = scalex ;
Vector3 scalez = gameObject.transform.localScale ;
scalez.z = 0.2f ;
transform.localScale = scalez ;
int framecount = 0 ;
while ( true ) {
yield return new WaitForSeconds ( 0.05f );
Vector3 scalex1 = gameObject.transform.localScale ;
scalex1.x *= 1.1f ;
transform.localScale = scalex1 ;
Vector3 scalez1 = gameObject.transform.localScale ;
scalez1.z *= 1.1f ;
transform.localScale = scalez1 ;
framecount++;
if ( framecount ==  10) {
	break ;
}
}
Vector3 scalex2 = gameObject.transform.localScale ;
scalex2.x = 1.263f ;
transform.localScale = scalex2 ;
Vector3 scalez2 = gameObject.transform.localScale ;
scalez2.z = 0.453f ;
transform.localScale = scalez2 ;
yield break;
}

public virtual void  OnMouseOver (){
// OnMouseOver fires every frame while hovered, so this branch runs only on the first frame after
// the latch was cleared.
if ( MouseOverMe == 0) {
audio.PlayOneShot ( audio.clip ) ;
Buttonjs ButtonScript ;
MenuScreenjs MenuScreenScript ;
// Clears every tagged button, including this one, back to its idle texture and latch, so only one
// button appears highlighted.
for(int i = 0;i < GameObject.FindGameObjectsWithTag("button").Length;i++){
ButtonScript = ( ( Buttonjs ) GameObject.FindGameObjectsWithTag ( "button" ) [i].GetComponent ( "Buttonjs" ) );
GameObject.FindGameObjectsWithTag ( "button" ) [i].renderer.material.mainTexture = ( Texture2D ) Resources.Load ( "Buttons/" + ButtonScript.BtnName  +  "1" , typeof(Texture2D) ) ;
ButtonScript.MouseOverMe = 0;
}
gameObject.renderer.material.mainTexture = ( Texture2D ) Resources.Load ( "Buttons/" + BtnName  +  "2" , typeof(Texture2D) ) ;
MenuScreenScript = ( ( MenuScreenjs ) GameObject.Find ( "MenuScreen" ).GetComponent ( "MenuScreenjs" ) );
// Clears the menu screen's own hover latch so it reacts again when the pointer returns to it.
MenuScreenScript.MouseOverMe = 0;
if ( CmdName == "timedmode") {
( ( TextMesh ) GameObject.Find ( "Hint" ).GetComponent ( typeof(TextMesh) ) ).text = "Time limit to complete the levels." ;
}
if ( CmdName == "freeplay") {
( ( TextMesh ) GameObject.Find ( "Hint" ).GetComponent ( typeof(TextMesh) ) ).text = "No time limit to complete the levels." ;
}
}
// Set outside the branch, so the latch stays on until another button or the menu screen clears it.
MouseOverMe = 1;
}

public virtual void  OnMouseDown (){
// Hidden buttons keep their colliders in some cases, so clicks on invisible buttons are ignored
// here.
if ( ! gameObject.renderer.enabled ) {
	return ;
}
switch ( CmdName ) {
case "easy":
case "hard":
case "harder":
case "kid":
case "easy1":
case "hard1":
case "harder1":
case "kid1":string diff ;
// Maps names to levels kid=4, easy=3, hard=2, harder=1; tracking starts on only for the two easier
// levels.
diff = CmdName;switch ( diff ) {
case "kid":
case "kid1":GS.DifficultyLevel = 4;
GS.TrackingOn = 1;
break;
case "easy":
case "easy1":GS.DifficultyLevel = 3;
GS.TrackingOn = 1;
break;
case "hard":
case "hard1":GS.DifficultyLevel = 2;
GS.TrackingOn = 0;
break;
case "harder":
case "harder1":GS.DifficultyLevel = 1;
GS.TrackingOn = 0;
break;
}
// A trailing "1" (for example "easy1") selects ArcadeMode 0; the plain names select 1.
if ( CmdName.EndsWith ( "1" ) == true) {GS.ArcadeMode = 0;
}
else {GS.ArcadeMode = 1;
}
GS.FileName = "newgame";
GS.WaterType = -1;
GS.Tries = 3;
GS.CurrentLevel = 1;
GS.CurrentEngine = 0;
GS.CurrentEnhance = 0;
GS.CurrentCapacity = 0;
GS.PlayerMoveSpeed = 12;
GS.PlayerRotateSpeed = GS.PlayerMoveSpeed / 3;
// Starting money scales with difficulty: harder 5, hard 10, easy 15; kid would give 20 but is
// raised to 30.
GS.PlayerMoney = 5*GS.DifficultyLevel;
if ( GS.DifficultyLevel == 4) {
GS.PlayerMoney = 30;
}
GS.GamePaused = 1;
GS.LevelSetup = 0;
// Tank and repair capacity are 50 + 25 × level: harder 75, hard 100, easy 125, kid 150.
GS.FuelMax = 50 + 25*GS.DifficultyLevel;
GS.FuelCurrent = GS.FuelMax;
GS.RepairMax = 50 + 25*GS.DifficultyLevel;
GS.RepairCurrent = GS.RepairMax;
GS.FuelCost = 5;
GS.RepairCost = 2;
GS.FuelPenaltyCost = 15;
GS.FuelUsage = 0.1f;
GS.RepairUsage = 0.1f;
// Delivery time is 3 + level (4, 5, 6), and kid is raised to 10 instead of 7; customers then wait
// 2 longer than that.
GS.CustomerDeliveryTime = 3 + GS.DifficultyLevel;
if ( GS.DifficultyLevel == 4) {
GS.CustomerDeliveryTime = 10;
}
GS.CustomerWaitTime = GS.CustomerDeliveryTime + 2;
GS.SetLevelTarget (  ) ;
GS.CustomersFerried = 0;
GS.MaxFare = 10;
GS.MaxSeats = 1;
// Waiting customers are two more than the seat count, capped at 5; with one seat this gives 3.
GS.MaxWaitingCustomer = GS.MaxSeats + 2;
if ( GS.MaxWaitingCustomer > 5) {
GS.MaxWaitingCustomer= 5;
}
GS.WaitingCustomerCount = 0;
GS.BuyMannaButtonVisible = 0;
// TimeMax is not assigned in this class, so the clock starts from whatever GS currently holds.
GS.TimeCurrent = GS.TimeMax;
GS.ShowMoneyPowerUp = 0;
GS.ShowLifePowerUp = 0;
GS.ShowTimePowerUp = 0;
GS.PreviousLifePowerUpLevel = 0;
GS.ShowKillPowerUp = 0;
GS.ShowHammerPowerUp = 0;
GS.PreviousHammerPowerUpLevel = 0;
GS.CustomersCreated = 0;
GS.CustomersPicked = 0;
GS.CustomersNotPicked = 0;
GS.CustomersDropped = 0;
GS.CustomersNotDropped = 0;
GS.CustomersZeroPayment = 0;
GS.EnemiesCreated = 0;
GS.EnemiesKilled = 0;
GS.PlayerScore = 0;
break;
// CheckKey returning 0 rejects the typed text: a message is shown, and the early return skips
// storing it and loading LevelName.
case "key":string theinput ;
theinput = ( ( TextMesh ) GameObject.Find ( "Key" ).GetComponent ( typeof(TextMesh) ) ).text;
if ( GS.CheckKey ( theinput ) == 0) {
GameObject msgtxt ;
msgtxt = ( GameObject ) Instantiate ( Txt , transform.position , Quaternion.identity );
( ( TextMesh ) msgtxt.GetComponent ( typeof(TextMesh) ) ).text = "Not Correct !" ;
	return ;
}
PlayerPrefs.SetString ( "keycode" , theinput ) ;
break;
// When GetRemTime reports no time left, the GameWon scene is loaded and the return skips
// LevelName; the same check guards "freeplay".
case "timedmode":if ( GS.GetRemTime (  )  <= 0) {
UnityEngine.Application.LoadLevel ( "GameWon" ) ;
	return ;
}
GS.TimedMode = 1;
break;
case "freeplay":if ( GS.GetRemTime (  )  <= 0) {
UnityEngine.Application.LoadLevel ( "GameWon" ) ;
	return ;
}
GS.TimedMode = 0;
break;
// Hides the overlay and disables its colliders so the hidden buttons stop receiving mouse events,
// then unpauses.
case "play":GameObject.Find ( "MenuScreen" ).renderer.enabled = false;
GameObject.Find ( "btnPlay" ).renderer.enabled = false;
GameObject.Find ( "btnQuit" ).renderer.enabled = false;
GameObject.Find ( "MenuScreen" ).collider.enabled = false;
GameObject.Find ( "btnPlay" ).collider.enabled = false;
GameObject.Find ( "btnQuit" ).collider.enabled = false;
GameObject.Find ( "TipBox" ).renderer.enabled = false;
// Scene index 7 also hides the tracking button and sets PlayerStumble on the player.
if ( Application.loadedLevel == 7) {GameObject.Find ( "btnTrack" ).renderer.enabled = false;
GameObject.Find ( "btnTrack" ).collider.enabled = false;
( ( Playerjs ) GameObject.Find ( "Player" ).GetComponent ( "Playerjs" ) ).PlayerStumble = 1;
}
if ( Application.loadedLevelName == "BonusLevel3") {
( ( TileControllerjs ) GameObject.Find ( "TileController" ).GetComponent ( typeof(TileControllerjs) ) ).RestartGame (  ) ;
}
GS.GamePaused = 0;
break;
case "quit":Application.LoadLevel ( "GameMenu" ) ;
break;
// Toggles tracking and relabels the button with the opposite action, then reloads its idle
// texture.
case "track":if ( GS.TrackingOn == 1) {
GS.TrackingOn = 0;
BtnName = "trackon";
}
else {
GS.TrackingOn = 1;
BtnName = "trackoff";
}
gameObject.renderer.material.mainTexture = ( Texture2D ) Resources.Load ( "Buttons/" + BtnName  +  "1" , typeof(Texture2D) ) ;
break;
case "save":SaveFile (  ) ;
break;
case "previousfile":FileMarkerjs currfilemarker ;
currfilemarker = ( ( FileMarkerjs ) GameObject.Find ( "FileMarker" ).GetComponent ( "FileMarkerjs" ) );
// Steps the selected save slot and clamps it to 0..maxindex before the list is redrawn.
currfilemarker.index--;
if ( currfilemarker.index < 0) {
currfilemarker .index  = 0;
}
currfilemarker.DisplayFiles (  ) ;
break;
case "nextfile":FileMarkerjs currfilemarker1 ;
currfilemarker1 = ( ( FileMarkerjs ) GameObject.Find ( "FileMarker" ).GetComponent ( "FileMarkerjs" ) );
currfilemarker1.index++;
if ( currfilemarker1.index > currfilemarker1.maxindex) {
currfilemarker1 .index  = currfilemarker1.maxindex;
}
currfilemarker1.DisplayFiles (  ) ;
break;
case "loadthegame":LoadTheGame (  ) ;
break;
case "savescore":SaveScore (  ) ;
break;
case "exitgame":Application.Quit (  ) ;
break;
// With no tries left a message is shown and the return skips the restart and the scene load.
case "replay":if ( GS.Tries == 0) {
GameObject msgtxt1 ;
msgtxt1 = ( GameObject ) Instantiate ( Txt , transform.position , Quaternion.identity );
( ( TextMesh ) msgtxt1.GetComponent ( typeof(TextMesh) ) ).text = "No more tries !" + System.Environment.NewLine + "You lost the game. Quit !" ;
	return ;
}
// Replaying keeps difficulty, upgrades and money, refills fuel and repair, and clears only the
// per-level counters and power-up flags.
GS.GamePaused = 1;
GS.LevelSetup = 0;
GS.FuelCurrent = GS.FuelMax;
GS.RepairCurrent = GS.RepairMax;
GS.GamePaused = 1;
GS.CustomersFerried = 0;
GS.WaitingCustomerCount = 0;
GS.BuyMannaButtonVisible = 0;
GS.TimeCurrent = GS.TimeMax;
GS.ShowMoneyPowerUp = 0;
GS.ShowLifePowerUp = 0;
GS.ShowTimePowerUp = 0;
GS.ShowKillPowerUp = 0;
GS.ShowHammerPowerUp = 0;
GS.CustomersCreated = 0;
GS.CustomersPicked = 0;
GS.CustomersNotPicked = 0;
GS.CustomersDropped = 0;
GS.CustomersNotDropped = 0;
GS.CustomersZeroPayment = 0;
GS.EnemiesCreated = 0;
GS.EnemiesKilled = 0;
// Replaying costs 10 points, and money is raised to at least 10 so the level can still be played.
GS.PlayerScore -= 10;
if ( GS.PlayerMoney < 10) {
GS.PlayerMoney = 10;
}
Application.LoadLevel ( "Level" ) ;
	break ;
}
if ( LevelName != string.Empty) {
Application.LoadLevel ( LevelName ) ;
}
}

public virtual void  SaveFile (  ){
string filename ;
filename = null;
filename = ( ( TextMesh ) GameObject.Find ( "FileName" ).GetComponent ( typeof(TextMesh) ) ).text;
// An empty name shows a message and writes nothing.
if ( filename.Length < 1) {
GameObject msgtxt ;
msgtxt = ( GameObject ) Instantiate ( Txt , transform.position , Quaternion.identity );
( ( TextMesh ) msgtxt.GetComponent ( typeof(TextMesh) ) ).text = "Filename is empty !" ;
}
else {
string filepath ;
filepath = null;
filepath = UnityEngine.Application.dataPath;
// Builds <dataPath>/savegames/ and adds a separator only when dataPath lacks one; the folder is
// created on first use.
if ( filepath.EndsWith ( System.IO.Path.DirectorySeparatorChar) == false) {filepath = filepath + System.IO.Path.DirectorySeparatorChar;
}
filepath = filepath + "savegames" + System.IO.Path.DirectorySeparatorChar;
if ( System.IO.Directory.Exists ( filepath ) == false) {System.IO.Directory.CreateDirectory ( filepath );
}
System.IO.StreamWriter swOutputFile ;
// Any existing file with this name is overwritten.
swOutputFile = new System.IO.StreamWriter ( filepath + filename + ".cgm" ) ;
// Writes 21 values, one per line, with no newline after the last. LoadTheGame reads them back in
// this exact order, so both methods must change together.
swOutputFile.WriteLine ( GS.CurrentLevel.ToString (  )  ) ;
swOutputFile.WriteLine ( GS.DifficultyLevel.ToString (  )  ) ;
swOutputFile.WriteLine ( GS.ArcadeMode.ToString (  )  ) ;
swOutputFile.WriteLine ( GS.TimedMode.ToString (  )  ) ;
swOutputFile.WriteLine ( GS.Tries.ToString (  )  ) ;
swOutputFile.WriteLine ( GS.WaterType.ToString (  )  ) ;
swOutputFile.WriteLine ( GS.CurrentEngine.ToString (  )  ) ;
swOutputFile.WriteLine ( GS.CurrentEnhance.ToString (  )  ) ;
swOutputFile.WriteLine ( GS.CurrentCapacity.ToString (  )  ) ;
swOutputFile.WriteLine ( GS.PlayerMoveSpeed.ToString (  )  ) ;
swOutputFile.WriteLine ( GS.PlayerMoney.ToString (  )  ) ;
swOutputFile.WriteLine ( GS.FuelMax.ToString (  )  ) ;
swOutputFile.WriteLine ( GS.RepairMax.ToString (  )  ) ;
swOutputFile.WriteLine ( GS.FuelUsage.ToString (  )  ) ;
swOutputFile.WriteLine ( GS.RepairUsage.ToString (  )  ) ;
swOutputFile.WriteLine ( GS.CustomerDeliveryTime.ToString (  )  ) ;
swOutputFile.WriteLine ( GS.MaxFare.ToString (  )  ) ;
swOutputFile.WriteLine ( GS.MaxSeats.ToString (  )  ) ;
swOutputFile.WriteLine ( GS.PreviousLifePowerUpLevel.ToString (  )  ) ;
swOutputFile.WriteLine ( GS.PreviousHammerPowerUpLevel.ToString (  )  ) ;
swOutputFile.Write ( GS.PlayerScore.ToString (  )  ) ;
swOutputFile.Flush (  ) ;
swOutputFile.Close (  ) ;
GameObject msgtxt ;
msgtxt = ( GameObject ) Instantiate ( Txt , transform.position , Quaternion.identity );
( ( TextMesh ) msgtxt.GetComponent ( typeof(TextMesh) ) ).text = "Saved !" ;
GS.FileName = filename;
}
}

/// <summary>
/// The selected slot's file name is read from the TextMesh "Game&lt;fileindex&gt;", and "..." marks
/// an empty slot.
/// </summary>
public virtual void  LoadTheGame (  ){
FileMarkerjs FileMarkerScript ;
FileMarkerScript = ( ( FileMarkerjs ) GameObject.Find ( "FileMarker" ).GetComponent ( "FileMarkerjs" ) );
int filenumber ;
filenumber = FileMarkerScript.fileindex;
string filename ;
filename = ( ( TextMesh ) GameObject.Find ( "Game" + filenumber ).GetComponent ( typeof(TextMesh) ) ).text;
if ( filename ==  "...") {
GameObject msgtxt ;
msgtxt = ( GameObject ) Instantiate ( Txt , transform.position , Quaternion.identity );
( ( TextMesh ) msgtxt.GetComponent ( typeof(TextMesh) ) ).text = "File is empty!" ;
}
else {
string filepath ;
filepath = null;
filepath = UnityEngine.Application.dataPath;
if ( filepath.EndsWith ( System.IO.Path.DirectorySeparatorChar) == false) {filepath = filepath + System.IO.Path.DirectorySeparatorChar;
}
filepath = filepath + "savegames" + System.IO.Path.DirectorySeparatorChar;
if ( System.IO.Directory.Exists ( filepath ) == false) {System.IO.Directory.CreateDirectory ( filepath );
}
System.IO.StreamReader swInputFile ;
swInputFile = new System.IO.StreamReader ( filepath + filename + ".cgm" ) ;
// The saved level is treated as completed, so a save made on level 3 resumes at level 4.
GS.CurrentLevel = int.Parse ( swInputFile.ReadLine (  )  ) + 1;
GS.DifficultyLevel = int.Parse ( swInputFile.ReadLine (  )  ) ;
GS.ArcadeMode = int.Parse ( swInputFile.ReadLine (  )  ) ;
GS.TimedMode = int.Parse ( swInputFile.ReadLine (  )  ) ;
GS.Tries = int.Parse ( swInputFile.ReadLine (  )  ) ;
GS.WaterType = int.Parse ( swInputFile.ReadLine (  )  ) ;
GS.CurrentEngine = int.Parse ( swInputFile.ReadLine (  )  ) ;
GS.CurrentEnhance = int.Parse ( swInputFile.ReadLine (  )  ) ;
GS.CurrentCapacity = int.Parse ( swInputFile.ReadLine (  )  ) ;
// The speed is parsed as a float and truncated, so a value written as "12.5" loads as 12.
GS.PlayerMoveSpeed = ( int ) float.Parse ( swInputFile.ReadLine (  )  ) ;
GS.PlayerMoney = int.Parse ( swInputFile.ReadLine (  )  ) ;
GS.FuelMax = int.Parse ( swInputFile.ReadLine (  )  ) ;
GS.RepairMax = int.Parse ( swInputFile.ReadLine (  )  ) ;
GS.FuelUsage = float.Parse ( swInputFile.ReadLine (  )  ) ;
GS.RepairUsage = float.Parse ( swInputFile.ReadLine (  )  ) ;
GS.CustomerDeliveryTime = int.Parse ( swInputFile.ReadLine (  )  ) ;
GS.MaxFare = int.Parse ( swInputFile.ReadLine (  )  ) ;
GS.MaxSeats = int.Parse ( swInputFile.ReadLine (  )  ) ;
GS.PreviousLifePowerUpLevel = int.Parse ( swInputFile.ReadLine (  )  ) ;
GS.PreviousHammerPowerUpLevel = int.Parse ( swInputFile.ReadLine (  )  ) ;
GS.PlayerScore = int.Parse ( swInputFile.ReadLine (  )  ) ;
swInputFile.Close (  ) ;
GS.FileName = filename;
// Recomputes the derived and per-level values the same way a new game does; they are not stored in
// the file.
GS.PlayerRotateSpeed = GS.PlayerMoveSpeed / 3;
GS.GamePaused = 1;
GS.LevelSetup = 0;
GS.FuelCurrent = GS.FuelMax;
GS.RepairCurrent = GS.RepairMax;
GS.FuelCost = 5;
GS.RepairCost = 2;
GS.FuelPenaltyCost = 15;
GS.CustomerWaitTime = GS.CustomerDeliveryTime + 2;
GS.SetLevelTarget (  ) ;
GS.CustomersFerried = 0;
GS.MaxWaitingCustomer = GS.MaxSeats + 2;
if ( GS.MaxWaitingCustomer > 5) {
GS.MaxWaitingCustomer= 5;
}
GS.WaitingCustomerCount = 0;
GS.BuyMannaButtonVisible = 0;
GS.TimeCurrent = GS.TimeMax;
GS.ShowMoneyPowerUp = 0;
GS.ShowLifePowerUp = 0;
GS.ShowTimePowerUp = 0;
GS.ShowKillPowerUp = 0;
GS.ShowHammerPowerUp = 0;
GS.CustomersCreated = 0;
GS.CustomersPicked = 0;
GS.CustomersNotPicked = 0;
GS.CustomersDropped = 0;
GS.CustomersNotDropped = 0;
GS.CustomersZeroPayment = 0;
GS.EnemiesCreated = 0;
GS.EnemiesKilled = 0;
Application.LoadLevel ( "Level" ) ;
}
}

/// <summary>
/// Merges the current score into a ten-entry table stored in the "score" file as "name-score" pairs
/// joined by ';', then always opens the HighScores scene.
/// </summary>
public virtual void  SaveScore (  ){
string playername ;
playername = ( ( TextMesh ) GameObject.Find ( "PlayerName" ).GetComponent ( typeof(TextMesh) ) ).text;
if ( playername ==  string.Empty) {
GameObject msgtxt ;
msgtxt = ( GameObject ) Instantiate ( Txt , transform.position , Quaternion.identity );
( ( TextMesh ) msgtxt.GetComponent ( typeof(TextMesh) ) ).text = "Enter your name!" ;
}
else {
int[] scores ;
string[] playernames ;
scores = null;
playernames = null;
scores = new int[10];
playernames = new string[10];
string filepath ;
filepath = null;
filepath = UnityEngine.Application.dataPath;
if ( filepath.EndsWith ( System.IO.Path.DirectorySeparatorChar) == false) {filepath = filepath + System.IO.Path.DirectorySeparatorChar;
}
filepath = filepath + "savegames" + System.IO.Path.DirectorySeparatorChar;
if ( System.IO.Directory.Exists ( filepath ) == false) {System.IO.Directory.CreateDirectory ( filepath );
}
System.IO.StreamReader swInputFile ;
swInputFile = new System.IO.StreamReader ( filepath + "score" ) ;
string scorestr ;
scorestr = swInputFile.ReadToEnd (  ) ;
swInputFile.Close (  ) ;
string[] splitstr ;
// Entries beyond those in the file keep a score of 0 and a null name.
splitstr = scorestr.Split ( new char[]{char.Parse ( ";" )}  ) ;
int i ;
i = 0;
string[] innerstr ;
foreach (string s in splitstr){
innerstr = s.Split ( new char[]{char.Parse ( "-" )}  ) ;
playernames [ i ]  = innerstr [ 0 ] ;
scores [ i ]  = int.Parse ( innerstr [ 1 ]  ) ;
i++;
}
int recordset ;
int j ;
int k ;
recordset = 0;
// Inserts at the first slot holding a strictly lower score and shifts the rest down one, dropping
// the tenth. For example, with 50, 40, 30 and a score of 45, the new entry takes slot 1 and 40
// moves to slot 2. An equal score goes below the existing entry.
for(j = 0;j < 10;j++){
if ( GS.PlayerScore > scores [ j ] ) {
recordset = 1;
for(k = 9;k > j;k--){
playernames [ k ]  = playernames [ k - 1 ] ;
scores [ k ]  = scores [ k - 1 ] ;
}
playernames [ j ]  = playername;
scores [ j ]  = GS.PlayerScore;
break;
}
}
// The file is rewritten only when the score made the table.
if ( recordset == 1) {
string newscorestr ;
newscorestr = string.Empty;
for(k = 0;k < 10;k++){
newscorestr = newscorestr + playernames [ k ] + "-" + scores [ k ] + ";";
}
// Removes the trailing ';' so the next read does not produce an empty final entry.
newscorestr = newscorestr.Substring ( 0, newscorestr.Length - ( 1 )  ) ;
System.IO.StreamWriter swOutputFile ;
swOutputFile = new System.IO.StreamWriter ( filepath + "score" ) ;
swOutputFile.Write ( newscorestr ) ;
swOutputFile.Flush (  ) ;
swOutputFile.Close (  ) ;
}
Application.LoadLevel ( "HighScores" ) ;
}
}

}
