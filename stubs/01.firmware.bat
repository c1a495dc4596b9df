rem Stand-in for the station's board script: records the action in board.log instead of programming the board.
>>board.log echo firmware %1
