/*
 * Shows the arena leaderboard. Initialize sends an ARENARANK request through HttpProcess, and the
 * reply arrives through the Delegation event hooked in Awake. OnARENARANK first adds the player's
 * own highlighted row, then the returned entries sorted by their order field, with tie-aware rank
 * labels. Release clears the list.
 */
using Lean.Localization;
using UnityEngine;

public class RankArena : MonoBehaviour {
    public RankArenaList _RANKARENALIST;

    public void Initialize() {
        ARENARANK req = new ARENARANK();
        req.prev = 0;
        HttpProcess.Get().Request( req, "https://gameserver.example:843/api", true );
    }

    public void Release() {
        _RANKARENALIST.Clear();
    }

    void Awake() {
        Delegation.Get().OnARENARANK += OnARENARANK;
    }

    void OnDestroy() {
        Delegation.Get().OnARENARANK = null;
    }

    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    void OnARENARANK( ARENARANK tr ) {
        _RANKARENALIST.Populate( string.Format( "#{0}", tr.myRank.order ),
                                 string.Format( "({0}) {1}", LeanLocalization.GetTranslationText( "OwnSelf" ), tr.myRank.uname ),
                                 tr.myRank.level, tr.myRank.arena_win, tr.myRank.arena_lose, tr.myRank.score, true );

        int count = 0;
        int prevScore = -1;
        int rankNumber = 0;
        int tieCount = 0;

        // Each pass scans mRanks for the entry whose order equals count + 1, so rows come out in
        // order 1, 2, 3… even if the list arrives unsorted. The loop stops once count reaches the
        // entry count; an empty list stops after one pass.
        for( ; ; ) {

            for( int i = 0; i < tr.mRanks.Count; i++ ) {
                if( (count + 1) == tr.mRanks[i].order ) {

                    string uname = tr.mRanks[i].uname;
                    // The player's own entry also gets the localized OwnSelf prefix when it
                    // appears among the returned ranks.
                    if( LocalDB.Instance._UID.Equals( tr.mRanks[i].uid ) ) {
                        uname = string.Format( "({0}) {1}", LeanLocalization.GetTranslationText( "OwnSelf" ), tr.mRanks[i].uname );
                    }

                    string rank = string.Empty;

                    // A score equal to the previous row's shows "-" and adds to tieCount, and the
                    // next distinct score skips ahead by that count. Example: scores 90, 80, 80,
                    // 70 give #1, #2, -, #4.
                    if( prevScore != tr.mRanks[i].score ) {
                        rankNumber += tieCount;
                        tieCount = 0;
                        rankNumber++;

                        rank = string.Format( "#{0}", rankNumber );
                    } else {
                        tieCount++;
                        rank = string.Format( "-" );
                    }

                    _RANKARENALIST.Populate( rank,
                                             uname,
                                             tr.mRanks[i].level, tr.mRanks[i].arena_win, tr.mRanks[i].arena_lose, tr.mRanks[i].score, false );

                    prevScore = tr.mRanks[i].score;

                    count++;
                    break;
                }
            }

            if( count >= tr.mRanks.Count ) {
                break;
            }
        }
    }
}
