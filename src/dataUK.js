[
  {"id": "1", "browsenodeid": "560798", "parent": 0, "text": "Electronics & Photo"},
  {"id": "2", "browsenodeid": "4085731", "parent": 1, "text": "Headphones"},
  {"id": "3", "browsenodeid": "560836", "parent": 1, "text": "Digital Cameras"},
  {"id": "4", "browsenodeid": "3146281", "parent": 0, "text": "Home & Kitchen"},
  {"id": "5", "browsenodeid": "11716551", "parent": 4, "text": "Coffee Machines"},
  {"id": "6", "browsenodeid": "11052681", "parent": 4, "text": "Cookware"},
  {"id": "7", "browsenodeid": "318949011", "parent": 0, "text": "Sports & Outdoors"},
  {"id": "8", "browsenodeid": "319535011", "parent": 7, "text": "Fitness"},
  {"id": "9", "browsenodeid": "319530011", "parent": 7, "text": "Camping & Hiking"}
]
