// Stand-in for the Android host API; see PLAN: each file says what it stands in for.
