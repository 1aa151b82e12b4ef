/*
 * Shows the power leaderboard. Initialize sends a POWERRANK request, and OnPOWERRANK, subscribed
 * through Delegation in Awake, fills the list. It adds the player's own highlighted row first,
 * then every returned entry in the order received. Release clears the list.
 */
using Lean.Localization;
using UnityEngine;

public class RankPlayer : MonoBehaviour {
    public RankPlayerList _RANKPLAYERLIST;

    public void Initialize() {
        POWERRANK req = new POWERRANK();
        HttpProcess.Get().Request( req, "https://gameserver.example:843/api", true );
    }

    public void Release() {
        _RANKPLAYERLIST.Clear();
    }

    void Awake() {
        Delegation.Get().OnPOWERRANK += OnPOWERRANK;
    }

    void OnDestroy() {
        Delegation.Get().OnPOWERRANK = null;
    }

    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    void OnPOWERRANK( POWERRANK tr ) {

        _RANKPLAYERLIST.Populate( string.Format( "#{0}", tr.myRank.order ),
                      string.Format( "({0}) {1}", LeanLocalization.GetTranslationText( "OwnSelf" ), tr.myRank.uname ),
                      tr.myRank.level, tr.myRank.score, tr.myRank.power, true );

        int prevPower = -1;

        int rankNumber = 0;
        int tieCount = 0;

        // Entries are taken in list order, so ties are only detected between neighbouring entries.
        // Equal power to the previous row shows "-", and the next distinct value skips ahead.
        // Example: powers 500, 500, 400 give #1, -, #3.
        for( int i = 0; i < tr.mRanks.Count; i++ ) {

            string uname = tr.mRanks[i].uname;
            if( LocalDB.Instance._UID.Equals( tr.mRanks[i].uid ) ) {
                uname = string.Format( "({0}) {1}", LeanLocalization.GetTranslationText( "OwnSelf" ), tr.mRanks[i].uname );
            }

            string rank = string.Empty;

            if( prevPower != tr.mRanks[i].power ) {
                rankNumber += tieCount;
                tieCount = 0;
                rankNumber++;

                rank = string.Format( "#{0}", rankNumber );
            } else {
                tieCount++;
                rank = string.Format( "-" );
            }

            _RANKPLAYERLIST.Populate( rank,
                                     uname,
                                     tr.mRanks[i].level, tr.mRanks[i].score, tr.mRanks[i].power, false );

            prevPower = tr.mRanks[i].power;
        }
    }
}
