/*
 * Counts down a duration picked from the current difficulty, draining a progress bar in sixteen
 * equal steps and ticking once per second, with a critical tick in the last quarter. Reset refills
 * the bar, StartTimer begins counting, and Pause and Resume hold and continue it. An empty bar
 * plays the end sound, hides both instructions and stops the timer.
 */
using UnityEngine;

public class TimerController : MonoBehaviour{

	private float _timeElapsed;
	private float _timeDuration = 5.0f;
	private float _percentageToDisappear1Block = 0.0625f;
	private float _timeToDisapper1Block;
	private float _nextblockDisappearTime;
	private float _blockCount = 1.0f;
	private float _timerTickingTime;
	
	private bool _isActive;
	private bool _isPaused;
	private bool _isAlertAnimationActive;

	public UIProgressBar TimerProgressBar;
	
	public GameObject MoveInstructionGameObject;
	public GameObject WatchInstructionGameObject;
	
	private void Start(){
		DifficultyLevel difficultyLevel = AppController.GetSharedInstance().GameState.CurrentDifficultyLevel;
		
		switch(difficultyLevel){
		case DifficultyLevel.Easy:
			_timeDuration = BelvaZoCommon.kFreezeDurationForEasy;
			break;
		case DifficultyLevel.Medium:
			_timeDuration = BelvaZoCommon.kFreezeDurationForMedium;
			break;
		case DifficultyLevel.Hard:
			_timeDuration = BelvaZoCommon.kFreezeDurationForHard;
			break;
		}
		
		// A duration of 5 s gives steps of 0.3125 s. The sixteenth step, at 5 s, leaves 1 -
		// 0.0625·16 = 0 on the bar.
		_timeToDisapper1Block = _timeDuration / 16;
		_nextblockDisappearTime = _timeToDisapper1Block;
		_timerTickingTime = 1.0f;
	}
	
	void OnDestroy(){
		
	}

	private void Update(){
		if(_isActive && !_isPaused){
			_timeElapsed += Time.deltaTime;
			
			// Only one step is taken per frame, so a long frame delays the bar instead of skipping
			// steps.
			if(_timeElapsed > _nextblockDisappearTime){
				float currentProgressBarValue = Mathf.Clamp01(1.0f - _percentageToDisappear1Block * _blockCount);
				TimerProgressBar.value = currentProgressBarValue;

				_nextblockDisappearTime += _timeToDisapper1Block;
				_blockCount++;

				if(currentProgressBarValue <= 0){
					AudioController.GetSharedInstance().PlaySFXAudioClip(AudioClipItem.TimerEnd, false, 0.2f);
					
					MoveInstructionGameObject.SetActive(false);
					WatchInstructionGameObject.SetActive(false);
					StopTimer();
				}
			}
			
			// Critical ticks stop once the tick time reaches the duration.
			if(_timeElapsed > _timeDuration * 0.75f && !_isAlertAnimationActive){
				if(_timeElapsed >= _timerTickingTime  && _timerTickingTime < _timeDuration){
					AudioController.GetSharedInstance().PlaySFXAudioClip(AudioClipItem.TimerTikCritical, false, 0.2f);
					_timerTickingTime += 1;
				}
			}
			else{
				if(_timeElapsed >= _timerTickingTime){
					AudioController.GetSharedInstance().PlaySFXAudioClip(AudioClipItem.TimerTikNormal, false, 0.2f);
					_timerTickingTime += 1;
				}
			}
		}
	}
	
	public void StartTimer(){
		MoveInstructionGameObject.SetActive(true);
		WatchInstructionGameObject.SetActive(false);

		_timeElapsed = 0.0f;
		_isActive = true;
	}
	
	/// <summary>
	/// Clears only the elapsed time and the active flag. The bar, step count and next step time
	/// keep their values until Reset.
	/// </summary>
	public void StopTimer(){
		_timeElapsed = 0.0f;
		_isActive = false;
	}
	
	public void Pause(){
		_isPaused = true;
		
		MoveInstructionGameObject.SetActive(false);
		WatchInstructionGameObject.SetActive(false);
	}
	
	public void Resume(){
		_isPaused = false;
		
		if(TimerProgressBar.value == 1.0f){
			WatchInstructionGameObject.SetActive(true);
			MoveInstructionGameObject.SetActive(false);
		}
		else{
			WatchInstructionGameObject.SetActive(false);
			MoveInstructionGameObject.SetActive(true);
		}

		// Elapsed time is above zero only between StartTimer and StopTimer, so a timer that never
		// started or has already ended stays inactive.
		if(_timeElapsed > 0){
			_isActive = true;
		}
	}
	
	public void Reset(){
		_timeElapsed = 0.0f;
		_isActive = false;
		_isPaused = false;
		
		TimerProgressBar.value = 1.0f;
		_blockCount = 1.0f;
		_nextblockDisappearTime = _timeToDisapper1Block;
		
		_isAlertAnimationActive = false;
		
		// Zero here, not the 1.0 set in Start, so after Reset the first tick plays on the first
		// active frame.
		_timerTickingTime = 0.0f;
		
		MoveInstructionGameObject.SetActive(false);
		WatchInstructionGameObject.SetActive(true);
	}
}
