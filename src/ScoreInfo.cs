/*
 * Keeps a target score and a displayed score. Update counts the displayed score up toward the
 * target at scorePerSecond and writes it through the label. Points are ignored while the score is
 * locked, and lowering the score snaps the display down at once.
 */
using UnityEngine;

public class ScoreInfo : InfoLabel {

    long _displayedScore;
    long _score;
  
    long scorePerSecond = 1000;
    
    bool isLocked;

    protected override void handleAwake() {
        _score = 0;
        _displayedScore = 0;
        updateScore(0);
    }

    void Update() {
        if (_displayedScore < _score) {
            // At 60 frames per second deltaTime is about 0.0167, so each frame adds 16 points,
            // because the cast truncates 16.7.
            _displayedScore += (long)(scorePerSecond * Time.deltaTime); 
            if (_displayedScore > _score) {
                _displayedScore = _score;
            }
            setText(_displayedScore + "");
        }
    }

    public  void lockScore()
    {
        isLocked = true;
    }

    public void unlockScore()
    {
        isLocked = false;
    }

    public  long getScore()
    {
        return _score;
    }

    void updateScore(long newScore)
    {
        _score = newScore;
        // The display only counts up, so a lower score, such as after reset, is shown immediately
        // instead.
        if (_score < _displayedScore){
            _displayedScore = _score;
        }
        setText(_displayedScore + "");
    }

    public  void addPoints(long points)
    {
        if (isLocked) {
            return;
        }

        updateScore(_score + points);
    }

    public void reset() {
        updateScore(0);
    }
}
